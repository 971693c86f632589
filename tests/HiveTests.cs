// The dark fog hives of a combat game: made at the stars with the game and grown by their growth pattern each
// tick; the core builds relays that land on the star's planets, and turrets fire at the player in range. The
// combat cutscene plays its director's scenes through their timelines.
using GALRIDOR;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class HiveTests
{
	[Fact]
	public void AHiveOfACombatGameGrowsByItsPatternAndItsRelayLandsOnAPlanet()
	{
		// The third argument "combat" starts a game with combat, which gives every star slot a
		// hive.
		Boot.Start(new[] { "42", "8", "combat" });
		StandInHost.RunFrames(2);
		SpaceSector sector = GameMain.data.spaceSector;
		Assert.All(sector.dfHives, hive => Assert.NotNull(hive));
		EnemyDFHiveSystem hive = sector.dfHives[0];
		Assert.Equal(1, hive.realizedCount);
		// The enemy cursor is noted here so the enemies added by later growth can be counted.
		int enemies = sector.enemyCursor;

		StandInHost.RunFrames(150);
		int grown = hive.realizedCount;
		// After 150 more frames the hive has grown past one structure but has not realized all its
		// builders.
		Assert.InRange(grown, 2, hive.pbuilders.Length - 1);
		StandInHost.RunFrames(450);
		Assert.Equal(hive.pbuilders.Length, hive.realizedCount);
		// After 450 more frames every builder is realized, and the enemy cursor has moved by more
		// than 8 for each builder beyond the first.
		Assert.True(sector.enemyCursor > enemies + 8 * (hive.pbuilders.Length - 1));
		Assert.Equal(1, hive.relays.cursor);

		// The relay sails out to a rocky planet of the star and lands there, making its base.
		DFRelayComponent relay = hive.relays.buffer[0];
		// The one relay starts in space, aimed at a planet that must not be a gas giant.
		Assert.Equal(DFRelayComponent.IN_SPACE, relay.stage);
		PlanetData planet = GameMain.data.galaxy.PlanetById(relay.targetAstroId);
		Assert.NotEqual(EPlanetType.Gas, planet.type);
		StandInHost.RunFrames(2400);
		Assert.Equal(DFRelayComponent.IN_BASE, relay.stage);
		Assert.Equal(DFRelayComponent.VIRTUAL_BASE, relay.baseState);
		double height = (sector.enemyPool[relay.enemyId].pos - planet.uPosition).magnitude;
		// After 2400 frames the relay is in its base, and its enemy lies within 1 of the target
		// planet's realRadius from the planet's centre.
		Assert.InRange(height, planet.realRadius - 1.0, planet.realRadius + 1.0);

		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void AHiveStructureKilledByALaserLeavesTheHiveAndGrowsAgain()
	{
		Boot.Start(new[] { "42", "8", "combat" });
		StandInHost.RunFrames(600);
		SpaceSector sector = GameMain.data.spaceSector;
		EnemyDFHiveSystem hive = sector.dfHives[0];
		int gamma = hive.pbuilders[4].instId;
		Assert.Equal(GrowthPattern_DFSpace.kGammaPID, sector.enemyPool[gamma].protoId);
		// Builder 4 holds a gamma; the live gamma count is cursor − recycleCursor − 1, here 2.
		Assert.Equal(2, hive.gammas.cursor - hive.gammas.recycleCursor - 1);

		VectorLF3 at = sector.enemyPool[gamma].pos;
		SpaceLaserOneShot shot = default(SpaceLaserOneShot);
		// A one-shot laser is fired 10 units before to 10 units past the gamma along z, with
		// damage equal to the gamma's hp and a life of 1.
		shot.beginPosU = at - new VectorLF3(0.0, 0.0, 10.0);
		shot.endPosU = at + new VectorLF3(0.0, 0.0, 10.0);
		shot.damage = sector.enemyPool[gamma].hp;
		shot.life = 1;
		shot.mask = ETargetTypeMask.Enemy;
		sector.skillSystem.spaceLaserOneShotList.Add(shot);
		StandInHost.RunFrames(1);
		Assert.Equal(0, sector.enemyPool[gamma].id);
		Assert.Equal(0, hive.pbuilders[4].instId);
		Assert.Equal(hive.pbuilders.Length - 1, hive.realizedCount);
		// One frame later the gamma's slot is freed, builder 4 is empty, and both the realized
		// count and the gamma count drop by one.
		Assert.Equal(1, hive.gammas.cursor - hive.gammas.recycleCursor - 1);

		// Its connector still stands, so the collector grows again from the matter it carries.
		StandInHost.RunFrames(150);
		// After 150 more frames builder 4 holds a structure again and the hive is complete once
		// more.
		Assert.NotEqual(0, hive.pbuilders[4].instId);
		Assert.Equal(hive.pbuilders.Length, hive.realizedCount);
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void ALoadedCombatGameHasItsHivesAgainAndAPeacefulOneNone()
	{
		Boot.Start(new[] { "42", "8", "combat" });
		StandInHost.RunFrames(2);
		Assert.True(GameSave.SaveCurrentGame("combat"));
		Assert.True(GameSave.LoadCurrentGame("combat"));
		Assert.True(GameMain.data.history.combatSettings.enabled);
		// A save and load round trip keeps combat on, with each hive back at one realized
		// structure.
		Assert.All(GameMain.data.spaceSector.dfHives, hive => Assert.Equal(1, hive.realizedCount));
		GameMain.data.history.combatSettings.enabled = false;
		Assert.True(GameSave.SaveCurrentGame("peace"));
		Assert.True(GameSave.LoadCurrentGame("peace"));
		// Saved with combat off, the reloaded game has no hives.
		Assert.All(GameMain.data.spaceSector.dfHives, hive => Assert.Null(hive));
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void AGameWithoutCombatHasNoHives()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		Assert.All(GameMain.data.spaceSector.dfHives, hive => Assert.Null(hive));
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void ATurretFiresAtThePlayerInRangeUnlessItsHiveIsPassive()
	{
		Boot.Start(new[] { "42", "8", "combat" });
		StandInHost.RunFrames(600);
		SpaceSector sector = GameMain.data.spaceSector;
		EnemyDFHiveSystem hive = sector.dfHives[0];
		// A ref local aliases the buffer element, so each later assert reads the turret's current
		// state rather than a copy taken here.
		ref DFSTurretComponent turret = ref hive.turrets.buffer[1];
		Assert.Equal(EDFTurretState.None, turret.state);

		// The hive comes near the player: its turret searches, aims and fires.
		hive.uPos = GameMain.mainPlayer.uPosition + new VectorLF3(2000.0, 0.0, 0.0);
		// The hive and the turret's enemy are moved to 2000 units along x from the player.
		sector.enemyPool[turret.enemyId].pos = hive.uPos;
		hive.aggressiveLevel = EAggressiveLevel.Passive;
		StandInHost.RunFrames(60);
		// While the hive is Passive, 60 frames leave the turret idle.
		Assert.Equal(EDFTurretState.None, turret.state);
		hive.aggressiveLevel = EAggressiveLevel.Normal;
		StandInHost.RunFrames(60);
		Assert.Equal(EDFTurretState.Aiming, turret.state);
		Assert.True(turret.fire > 0);
		// At Normal aggression, 60 frames later it is aiming, with positive fire and heat.
		Assert.True(turret.heat > 0);

		// Out of its range again, it stops.
		hive.uPos = GameMain.mainPlayer.uPosition + new VectorLF3(20000.0, 0.0, 0.0);
		sector.enemyPool[turret.enemyId].pos = hive.uPos;
		StandInHost.RunFrames(2);
		// At 20000 units away it returns to None within two frames.
		Assert.Equal(EDFTurretState.None, turret.state);
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void TheCombatCutscenePlaysItsScenesOneAfterAnotherToTheEndOfTheLast()
	{
		GSCutsceneManager manager = new GSCutsceneManager();
		UICombatCutscene cutscene = CutsceneSetup.Start(manager, "7", "8");
		CutsceneDirector director = cutscene.director;
		CSE_Template first = CutsceneSetup.Scene<CSE_Template>("scene", 1f);
		CSE_Template second = CutsceneSetup.Scene<CSE_Template>("scene", 0.5f);
		// The director's scenes are replaced by two template scenes, built with 1f and 0.5f.
		director.scenes = new CutsceneExecutor[] { first, second };

		UIRoot.instance.StartCombatCutscene(GameMain.data.gameDesc);
		Assert.True(cutscene.active);
		Assert.True(first.active);
		Assert.Same(first, manager.cutsceneExecutor);
		StandInHost.RunFrames(10);
		// Ten frames at 1/60 s each give about 0.167 s, inside the asserted 0.15–0.18 window.
		Assert.InRange(first.time, 0.15f, 0.18f);

		// An aborted scene gives way to the next, which runs through its duration; then the cutscene ends.
		first.Abort();
		StandInHost.RunFrames(1);
		Assert.False(first.active);
		Assert.True(second.active);
		Assert.Same(second, manager.cutsceneExecutor);
		StandInHost.RunFrames(25);
		Assert.True(second.active);
		StandInHost.RunFrames(10);
		// The 0.5f scene is still running after 25 frames (about 0.42 s) and has ended 10 frames
		// later (about 0.58 s), which ends the cutscene and clears the manager's executor.
		Assert.False(second.active);
		Assert.False(second.inited);
		Assert.False(cutscene.active);
		Assert.False(director.playing);
		Assert.Null(manager.cutsceneExecutor);

		CutsceneSetup.End();
	}
}
