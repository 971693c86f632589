// The turret preparation and the hive showcase played one after the other through the combat cutscene: the
// turret scene takes the player's planet and hive and at its end turns its turrets off; the showcase takes its star
// (by name) and that star's hive, puts the stars' views at the local planet each frame, and at its end gives the
// hives their materials and logic back.
using GALRIDOR;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class CutsceneHiveTests
{
	[Fact]
	public void TheTurretPreparationAndTheHiveShowcasePlayThroughTheCombatCutsceneToTheirEnd()
	{
		UICombatCutscene cutscene = CutsceneSetup.Start(new GSCutsceneManager(), "42", "8", "combat");
		Player player = GameMain.mainPlayer;
		CutsceneCameraManager camera = CutsceneSetup.CameraRig();
		CSE_TurretPrepare prepare = CutsceneSetup.Scene<CSE_TurretPrepare>("turret prepare", 0.5f);
		CSE_HiveShowcase showcase = new GameObject("hive showcase").AddComponent<CSE_HiveShowcase>();
		showcase.sceneDuration = 0.5f;
		cutscene.director.scenes = new CutsceneExecutor[] { prepare, showcase };
		// The showcase is set at a star of its own name whose first planet holds a factory: the player's star takes the
		// name, and its first planet gets its factory as an arrival there makes it.
		StarData star = player.planetData.star;
		star.name = "RohanOmega";
		Assert.NotNull(GameMain.data.GetOrCreateFactory(star.planets[0]));
		GSCutsceneManager.hiveAstroIndex = star.index;

		// A turret of the player's hive that the scene turns on a planet: freed, the scene turns it off again.
		EnemyDFHiveSystem hive = GameMain.data.spaceSector.dfHives[star.index];
		int turretId = hive.turrets.Alloc().id;
		hive.turrets.buffer[turretId].id = turretId;
		hive.turrets.buffer[turretId].targetAstro = 95;
		hive.turrets.buffer[turretId].targetId = 3;
		prepare.turretIds = new int[] { turretId };

		UIRoot.instance.StartCombatCutscene(GameMain.data.gameDesc);
		Assert.True(prepare.active);
		Assert.Same(player.planetData, prepare.planet);
		Assert.Same(hive, prepare.hive);
		StandInHost.RunFrames(40);
		Assert.False(prepare.active);
		Assert.Equal(0, hive.turrets.buffer[turretId].targetAstro);
		Assert.Equal(0, hive.turrets.buffer[turretId].targetId);
		Assert.True(showcase.active);
		Assert.Same(star, showcase.star);
		Assert.Same(hive, showcase.hive);
		Assert.True(camera.hiveMat.enable);
		Assert.False(camera.originalHiveMat.enable);
		StandInHost.RunFrames(2);
		// The birth star stands at the origin: every star's view is put on the local planet (as it stood a frame ago).
		StarSimulator view = star.simulator;
		Assert.Equal(view.uPosition, GameMain.data.spaceSector.starSimulators[(star.index + 1) % 8].astroPose.uPos);
		Assert.InRange((view.uPosition - player.planetData.uPosition).magnitude, 0.001, 2.0);
		StandInHost.RunFrames(40);
		Assert.False(showcase.active);
		Assert.False(cutscene.active);
		Assert.False(camera.hiveMat.enable);
		Assert.True(camera.originalHiveMat.enable);
		Assert.Contains(5, GameMain.data.spaceSector.dfHives[(star.index + 1) % 8].calcTriggerId);

		CutsceneSetup.End();
	}
}
