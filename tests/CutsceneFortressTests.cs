// The fortress scenes played through the combat cutscene one after another: the arrival puts the hive's
// fortress at its planet with its shown object, the first ground battle flies it along its path, and the third
// wrecks the station and switches the base's power off and on; each plays to its end and the cutscene closes.
// The arrival ends at once when its fortress is killed.
using GALRIDOR;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class CutsceneFortressTests
{
	private static BezierPath Path()
	{
		BezierPath path = new GameObject("path").AddComponent<BezierPath>();
		path.WayPoints = new Vector3[] { new Vector3(0f, 300f, 0f), new Vector3(100f, 300f, 0f) };
		return path;
	}

	// A combat game with the scenes' set-up: the player's cutscene manager, the camera rig and the station prop, and
	// a star of the galaxy whose third and fifth planets have a surface, under the scenes' name.
	private static UICombatCutscene Setup(GSCutsceneManager manager)
	{
		UICombatCutscene cutscene = CutsceneSetup.Start(manager, "42", "8", "combat");
		StarData star = System.Array.Find(GameMain.galaxy.stars, s => s.planetCount >= 5
			&& GameMain.data.GetOrCreateFactory(s.planets[2]) != null && GameMain.data.GetOrCreateFactory(s.planets[4]) != null);
		star.name = "RohanOmega";
		CutsceneSetup.CameraRig();
		GameObject station = new GameObject("station");
		new GameObject("wreck").AddComponent<SampleAnimation>().transform.SetParent(station.transform);
		station.GetComponentInChildren<SampleAnimation>().animClip = new AnimationClip();
		GSCutsceneManager.stationProp = station;
		return cutscene;
	}

	[Fact]
	public void TheFortressScenesPlayThroughTheCombatCutsceneToTheirEnd()
	{
		GSCutsceneManager manager = new GSCutsceneManager();
		UICombatCutscene cutscene = Setup(manager);
		CSE_FortressArrival arrival = CutsceneSetup.Scene<CSE_FortressArrival>("arrival", 0.5f);
		CSE_GroundBattle1 battle1 = CutsceneSetup.Scene<CSE_GroundBattle1>("battle 1", 0.5f);
		battle1.fortressPath = Path();
		battle1.fortressMovementCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		CSE_GroundBattle3 battle3 = CutsceneSetup.Scene<CSE_GroundBattle3>("battle 3", 1f);
		battle3.fleetPath = Path();
		battle3.fleetMovementCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		battle3.fleet = new GameObject("fleet").transform;
		battle3.stationWreckCurve = AnimationCurve.Linear(0.2f, 0f, 1f, 30f);
		battle3.killTime = 0.2f;
		cutscene.director.scenes = new CutsceneExecutor[] { arrival, battle1, battle3 };

		UIRoot.instance.StartCombatCutscene(GameMain.data.gameDesc);
		Assert.True(arrival.active);
		EnemyDFHiveSystem hive = arrival.hive;
		int fortress = VFSave.fortressEnemyId;
		Assert.Equal(GSCutsceneManager.StarFortressModelDummy, GameMain.data.spaceSector.enemyPool[fortress].protoId);
		Assert.Equal(0.001f, hive.fortressObj[fortress].transform.GetChild(1).localScale.x, 4);

		StandInHost.RunFrames(40);
		Assert.False(arrival.active);
		Assert.True(battle1.active);
		Assert.Same(battle1, manager.cutsceneExecutor);
		Vector3 flown = hive.sector.enemyPool[battle1.fortressEnemyId].originPos;
		Assert.True(flown.x > 0f);

		StandInHost.RunFrames(25);
		Assert.True(battle3.active);
		Assert.Equal(3, battle3.stationWreckCurve.length);
		Assert.False(battle3.factory.powerSystem.consumerPool[hive.fortressBaseId].isWorking);
		StandInHost.RunFrames(60);
		Assert.True(battle3.factory.powerSystem.consumerPool[hive.fortressBaseId].isWorking);
		Assert.False(battle3.active);
		Assert.False(cutscene.active);
		Assert.Null(manager.cutsceneExecutor);

		Object.Destroy(hive.dfGObj);
		CutsceneSetup.End();
	}

	[Fact]
	public void TheArrivalEndsAtOnceWhenItsFortressIsKilledAndTheCutsceneGoesOn()
	{
		GSCutsceneManager manager = new GSCutsceneManager();
		UICombatCutscene cutscene = Setup(manager);
		CSE_FortressArrival arrival = CutsceneSetup.Scene<CSE_FortressArrival>("arrival", 60f);
		CSE_Template next = CutsceneSetup.Scene<CSE_Template>("next", 0.5f);
		cutscene.director.scenes = new CutsceneExecutor[] { arrival, next };

		UIRoot.instance.StartCombatCutscene(GameMain.data.gameDesc);
		StandInHost.RunFrames(2);
		Assert.True(arrival.active);
		arrival.hive.KillEnemyFinal(arrival.fortressEnemyId, null);
		StandInHost.RunFrames(2);
		Assert.False(arrival.active);
		Assert.Same(next, manager.cutsceneExecutor);
		StandInHost.RunFrames(40);
		Assert.False(cutscene.active);

		Object.Destroy(arrival.hive.dfGObj);
		CutsceneSetup.End();
	}
}
