// The space fleet scenes played one after the other through the combat cutscene at the star they are set at: the
// assembly scene places its crafts with the hive and takes them away at its end, the salvo scene drops its fleets'
// animated groups and clears the hive. A laser's hit on an enemy in a running combat game plays a skill sound,
// which the skill audio lets go when its life is over.
using GALRIDOR;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class CutsceneFleetTests
{
	private static Transform Node(string name, Transform parent, Vector3 pos)
	{
		Transform t = new GameObject(name).transform;
		t.SetParent(parent, false);
		t.position = pos;
		return t;
	}

	[Fact]
	public void TheFleetScenesPlayThroughTheCombatCutsceneToTheirEnds()
	{
		CutsceneDirector director = CutsceneSetup.Start(new GSCutsceneManager(), "42", "8", "combat").director;
		// The scene's star, its camera rig, the hive's unit model and the shockwave asset, as the scene's set-up gives them.
		StarData star = System.Array.Find(GameMain.galaxy.stars, (StarData s) => s.planetCount >= 3);
		star.name = "RohanOmega";
		CutsceneSetup.CameraRig();
		GSCutsceneManager.hiveSectorModels = new HiveSectorModel[] { new HiveSectorModel { unitModel = new ModelProto { ID = 285 } } };
		VFAssets.massiveShockwavesData.actualShockwave = new GameObject("shockwave").transform;
		CutsceneSystem.commonEffects[(ECutsceneEffect)0] = new GameObject("effect").AddComponent<ParticleSystem>();

		CSE_IcarusSpaceFleetAssemble assemble = CutsceneSetup.Scene<CSE_IcarusSpaceFleetAssemble>("assemble", 0.5f);
		assemble.icarus = new GameObject("icarus");
		assemble.animClip = new AnimationClip();
		assemble.animClip.AddEvent(new AnimationEvent { time = 0.25f });
		assemble.fleets = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			assemble.fleets[i] = Node("fleet" + i, null, new Vector3(10f * (i + 1), 0f, 0f));
		}
		Transform group = Node("group", Node("command", Node("lancers", assemble.fleets[0], Vector3.zero), Vector3.zero), Vector3.zero);
		for (int k = 0; k < 4; k++)
		{
			Node("craft" + k, group, Vector3.zero);
		}
		assemble.pathLengths = new float[] { 3000f };
		assemble.formation = new VectorLF3[8];

		CSE_IcarusSpaceFleetSalvo salvo = CutsceneSetup.Scene<CSE_IcarusSpaceFleetSalvo>("salvo", 0.5f);
		salvo.fleets = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			salvo.fleets[i] = Node("salvo fleet" + i, null, Vector3.zero);
			SampleAnimation anim = Node("anim", Node("animated", salvo.fleets[i], Vector3.zero), Vector3.zero).gameObject.AddComponent<SampleAnimation>();
			anim.animClip = new AnimationClip();
		}
		director.scenes = new CutsceneExecutor[] { assemble, salvo };
		int errors = StandInHost.ErrorCount;

		UIRoot.instance.StartCombatCutscene(GameMain.data.gameDesc);
		Assert.True(assemble.active);
		Assert.Same(star.planets[2], assemble.planet);
		EnemyDFHiveSystem hive = GameMain.data.spaceSector.dfHives[0];
		Assert.Same(hive, assemble.hive);
		// The clip's event makes the fleet (the stand-in plays no animation events).
		assemble.CreateFleet();
		Assert.Equal(4, assemble.craftList.Count);
		int craft = assemble.craftList[0];
		Assert.Equal(hive.hiveAstroId, GameMain.data.spaceSector.enemyPool[craft].dfHiveAstroId);
		Assert.Equal(285, GameMain.data.spaceSector.enemyPool[craft].modelIndex);
		StandInHost.RunFrames(40);
		Assert.False(assemble.active);
		Assert.Equal(0, GameMain.data.spaceSector.enemyPool[craft].id);
		Assert.True(salvo.active);
		StandInHost.RunFrames(40);
		Assert.True(salvo.shooted);
		Assert.Null(salvo.fleets[0].Find("animated"));
		Assert.Contains(5, GameMain.data.spaceSector.dfHives[1].calcTriggerId);
		Assert.False(salvo.active);
		Assert.False(UIRoot.instance.combatCutscene.active);
		Assert.Equal(errors, StandInHost.ErrorCount);

		CutsceneSetup.End();
	}
}
