// The CSE scenes played through the combat cutscene: the turret scene takes its planet, star, factory and hive
// from the game around the player, plays to its end, and on its destruction turns its turrets on the planet.
using GALRIDOR;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class CutsceneMoreTests
{
	[Fact]
	public void TheTurretSceneTakesThePlayersPlanetAndHivePlaysToItsEndAndTurnsItsTurretsOnThePlanet()
	{
		Boot.Start(new[] { "42", "8", "combat" });
		StandInHost.RunFrames(2);
		Player player = GameMain.mainPlayer;
		player.controller = new GameObject("player controller").AddComponent<PlayerController>();
		GSCutsceneManager manager = new GSCutsceneManager();
		player.controller.cmd.cutsceneManager = manager;
		UICombatCutscene cutscene = UIRoot.instance.combatCutscene;
		CutsceneDirector director = cutscene.director;
		director.cutsceneManager = manager;
		director.controller = player.controller;
		CSE_TurretEngage scene = new GameObject("turret scene").AddComponent<CSE_TurretEngage>();
		scene.postProfile = (PostProcessingProfile)ScriptableObject.CreateInstance(typeof(PostProcessingProfile));
		scene.sceneDuration = 0.5f;
		director.scenes = new CutsceneExecutor[] { scene };

		UIRoot.instance.StartCombatCutscene(GameMain.data.gameDesc);
		Assert.True(scene.active);
		Assert.Same(player.planetData, scene.planet);
		Assert.Same(player.planetData.star, scene.star);
		Assert.Same(GameMain.data.factories[player.planetData.factoryIndex], scene.factory);
		Assert.Same(GameMain.data.spaceSector.dfHives[player.planetData.star.index], scene.hive);
		StandInHost.RunFrames(40);
		Assert.False(scene.active);
		Assert.False(cutscene.active);

		EnemyDFHiveSystem hive = scene.hive;
		int id = hive.turrets.Alloc().id;
		hive.turrets.buffer[id].id = id;
		scene.turretIds = new int[] { id };
		scene._Destroy();
		Assert.Equal(player.planetData.id, hive.turrets.buffer[id].targetAstro);

		player.controller = null;
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
