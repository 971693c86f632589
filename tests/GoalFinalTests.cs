// The last goal determinators and the proto checks in a running game: the goal set's entries register their
// groups and goals, a delayed tech goal completes, the ammo goal counts what the factory keeps once a tick, and the
// abnormality logic holds a proto check for each kind of proto.
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class GoalFinalTests
{
	private static GoalLogic StartWithGoals()
	{
		Boot.Start(new[] { "7", "8" });
		GameMain.gameScenario._isGoal = true;
		GameMain.gameScenario._goalLevel = EGoalLevel.Off;
		StandInHost.RunFrames(1);
		return GameMain.data.gameLogic.goalLogic;
	}

	[Fact]
	public void TheGoalSetRegistersTheGroupsAndGoalsOfANewGameWhichTickWithoutFault()
	{
		GoalLogic logic = StartWithGoals();
		StandInHost.RunFrames(30);
		Assert.IsType<GD_GroupDysonSwarm>(logic.Determinator(ELGS.EGD_GroupDysonSwarm));
		Assert.IsType<GD_GroupBasicOperations>(logic.Determinator(ELGS._Group_X_Basic_Operations_X_Beginner_Tutorial_X_Craft_To_Construct));
		Assert.IsType<GD_GroupCollectionOperations>(logic.Determinator(ELGS._Group_X_Collection_Operations_X_Surface_Operator_X_Depot));
		Assert.IsType<GD_GroupDestroyPlanetaryBase>(logic.Determinator(ELGS._Group_X_Combat_X_Combat_Training_X_Eliminate_Plane_Energy_Battle_Base));
		Assert.IsType<GD_GroupDestroySpaceDarkFogHive>(logic.Determinator(ELGS._Group_X_Combat_X_Advanced_Combat_X_Destroy_All_Star_Blackfog_Hives));
		Assert.IsType<GD_TurretAmmoCheck>(logic.Determinator(1401));
		GoalDeterminator veins = logic.Determinator(1402);
		Assert.IsType<GD_VeinCoveredByMiner>(veins);
		Assert.Equal(EGoalStage.Queued, veins.goalData.curStage);
		Assert.Equal(0, StandInHost.ExceptionCount);
		GameMain.End();
	}

	[Fact]
	public void ADelayedTechGoalCompletesOnceItsTechIsUnlockedAndStaysIgnoredWhenItsFirstTickFindsItLocked()
	{
		GoalLogic logic = StartWithGoals();
		UIRoot.instance.uiGame.OnDysonButtonClick();
		logic.Register(new GoalData { protoId = 9201, className = "GD_TechUnlockWithDelay", parameters = new long[] { 1001, 0 } });
		logic.Register(new GoalData { protoId = 9202, className = "GD_TechUnlockWithDelay", parameters = new long[] { 1002, 0 } });
		GameMain.history.UnlockTech(1001);
		StandInHost.RunFrames(1);
		Assert.Equal(EGoalStage.Queued, logic.Determinator(9201).goalData.curStage);
		StandInHost.RunFrames(1);
		Assert.True(logic.IsGoalComplete(9201));
		Assert.Equal(EGoalStage.Ignored, logic.Determinator(9202).goalData.curStage);
		GameMain.history.UnlockTech(1002);
		StandInHost.RunFrames(1);
		Assert.False(logic.IsGoalComplete(9202));
		GameMain.End();
	}

	[Fact]
	public void TheAmmoGoalMarksTheAmmoAndCountsTheBoostersThatTheFactoryKeeps()
	{
		GoalLogic logic = StartWithGoals();
		PlanetFactory factory = GameMain.data.factories[0];
		factory.factoryStorage.storage = new StorageComponent(4, false);
		factory.factoryStorage.storage.grids[0] = new StorageComponent.GRID { itemId = 1601, count = 20 };
		factory.factoryStorage.storage.grids[1] = new StorageComponent.GRID { itemId = 6006, count = 3 };
		logic.turretAmmoList[1601] = 0;
		logic.turretAmmoList[1602] = 0;
		StandInHost.RunFrames(1);
		Assert.Equal(1, logic.turretAmmoList[1601]);
		Assert.Equal(0, logic.turretAmmoList[1602]);
		Assert.Equal(3, logic.reconstructionBoosterCount);
		GameMain.End();
	}

	[Fact]
	public void TheAbnormalityLogicHoldsAProtoCheckForEachKindOfProto()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(1);
		ABN.AbnormalityRuntimeData[] records = GameMain.data.abnormalData.runtimeDatas;
		ABN_ProtoData items = (ABN_ProtoData)GameMain.data.gameLogic.abnormalityLogic.determinators.Find((AbnormalityDeterminator d) => d is ABN_ProtoData p && p.protoType == (int)EProto.Item);
		Assert.True(items.inited);
		Assert.IsType<ItemProtoTable>(items.protoTable);
		Assert.Same(LDB.items.Select(1001), items.protoTable.dictionary[1001]);
		Assert.Equal("Proto Data Not Valid", records[(int)EAbnormality.ProtoDataInvalid + (int)EProto.Recipe].name);
		Assert.NotNull(records[(int)EAbnormality.ProtoDataNotCachedByID]);
		GameMain.End();
		Assert.Equal(0, items.protoTable.protoCount);
	}
}
