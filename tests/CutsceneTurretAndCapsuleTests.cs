// The CSE scenes played through the combat cutscene: the turret scene takes its planet, star, factory and hive
// from the game around the player, plays to its end, and on its destruction turns its turrets on the planet; the
// capsule scene blends the universe marking's post profiles into its own each frame and holds the star in place.
using GALRIDOR;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class CutsceneTurretAndCapsuleTests
{
	[Fact]
	public void TheTurretSceneTakesThePlayersPlanetAndHivePlaysToItsEndAndTurnsItsTurretsOnThePlanet()
	{
		// CutsceneSetup.Start boots a game with these arguments and returns the combat cutscene.
		// The turret test passes a third argument ("combat") and the capsule test passes only two.
		UICombatCutscene cutscene = CutsceneSetup.Start(new GSCutsceneManager(), "42", "8", "combat");
		Player player = GameMain.mainPlayer;
		// The scene comes from the helper with 0.5f as its argument. The director is then given
		// this one scene, so the cutscene plays nothing else.
		CSE_TurretEngage scene = CutsceneSetup.Scene<CSE_TurretEngage>("turret scene", 0.5f);
		cutscene.director.scenes = new CutsceneExecutor[] { scene };

		// The director's scenes must be set before the cutscene starts, because the asserts below
		// read what the scene took from the game when it started.
		UIRoot.instance.StartCombatCutscene(GameMain.data.gameDesc);
		Assert.True(scene.active);
		Assert.Same(player.planetData, scene.planet);
		Assert.Same(player.planetData.star, scene.star);
		Assert.Same(GameMain.data.factories[player.planetData.factoryIndex], scene.factory);
		// The hive is looked up in the space sector's array by the star's index, not by the
		// planet's or the factory's index.
		Assert.Same(GameMain.data.spaceSector.dfHives[player.planetData.star.index], scene.hive);
		// Forty frames carry the scene past its end. The scene and the cutscene then both report
		// inactive.
		StandInHost.RunFrames(40);
		Assert.False(scene.active);
		Assert.False(cutscene.active);

		EnemyDFHiveSystem hive = scene.hive;
		// A turret slot is allocated and its own id is written into its buffer entry, so the entry
		// under the id listed in turretIds carries that id.
		int id = hive.turrets.Alloc().id;
		hive.turrets.buffer[id].id = id;
		scene.turretIds = new int[] { id };
		// _Destroy is called directly after the scene has ended. Its effect is read back from the
		// turret's targetAstro, which must equal the player's planet id.
		scene._Destroy();
		Assert.Equal(player.planetData.id, hive.turrets.buffer[id].targetAstro);

		CutsceneSetup.End();
	}

	[Fact]
	public void TheCapsuleSceneBlendsTheUniverseMarkingIntoItsProfileEachFrameAndHoldsTheStarsInPlace()
	{
		UICombatCutscene cutscene = CutsceneSetup.Start(new GSCutsceneManager(), "42", "8");
		CSE_SpaceCapsule scene = CutsceneSetup.Scene<CSE_SpaceCapsule>("capsule scene", 0.5f);
		scene.capsuleTrans = new GameObject("capsule").transform;
		cutscene.director.scenes = new CutsceneExecutor[] { scene };
		VolumeProfileBlender marking = new GameObject("marking").AddComponent<VolumeProfileBlender>();
		// The marking's profiles have bloom intensities 1 and 5 with weights 3 and 1. Their
		// weighted mean, (1·3 + 5·1) / (3 + 1) = 2, is the intensity asserted after two frames.
		marking.profiles = new VolumeProfileBlender.ProfileWithWeightData[]
		{
			new VolumeProfileBlender.ProfileWithWeightData { profile = Profile(1f), weight = 3f },
			new VolumeProfileBlender.ProfileWithWeightData { profile = Profile(5f), weight = 1f },
		};
		// The marking goes into the static field before the cutscene starts, so the scene has it
		// from its first frame.
		PostProcessProfileHelper.universe_marking = marking;

		UIRoot.instance.StartCombatCutscene(GameMain.data.gameDesc);
		Assert.True(scene.active);
		Assert.Same(GameMain.galaxy.PlanetById(201), scene.planet);
		// Performance restraint is off while the scene is active.
		Assert.False(PerformanceMonitor.allowRestraint);
		StandInHost.RunFrames(2);
		// Both values are compared to three decimal places.
		Assert.Equal(2f, scene.postProfileInst.bloom.settings.bloom.intensity, 3);
		Assert.Equal(1.2102, GameMain.localStar.uPosition.x, 3);
		StandInHost.RunFrames(40);
		Assert.False(scene.active);
		Assert.False(cutscene.active);

		CutsceneSetup.End();
	}

	private static PostProcessingProfile Profile(float bloom)
	{
		PostProcessingProfile profile = (PostProcessingProfile)ScriptableObject.CreateInstance(typeof(PostProcessingProfile));
		// BloomModel.Settings is a struct, so the copy is changed and then written back through
		// the property. Without the write-back the profile keeps its old intensity.
		BloomModel.Settings settings = profile.bloom.settings;
		settings.bloom.intensity = bloom;
		profile.bloom.settings = settings;
		return profile;
	}
}
