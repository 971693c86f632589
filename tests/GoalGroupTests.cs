// Goals of the goal set in a running game (their groups and determinators, the delayed tech, ammo and automation
// goals), the last achievements and the proto checks, with what they read of the game; the tutorial window stays
// shown once open.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class GoalGroupTests
{
	/// <summary>
	/// StartWithGoals starts seed 7 with 8 stars, turns the scenario's goals on at level Off, and
	/// runs one frame before returning the game's goal logic; the tests below expect the goal set's
	/// determinators to exist by then.
	/// </summary>
	private static GoalLogic StartWithGoals()
	{
		Boot.Start(new[] { "7", "8" });
		GameMain.gameScenario._isGoal = true;
		GameMain.gameScenario._goalLevel = EGoalLevel.Off;
		StandInHost.RunFrames(1);
		return GameMain.data.gameLogic.goalLogic;
	}

	[Fact]
	public void TheUnlockTechGoalOfTheSetCompletesWhenItsTechIsResearchedAndThePanelTicksIt()
	{
		GoalLogic logic = StartWithGoals();
		Assert.IsType<GD_UnlockTech>(logic.Determinator(1204));
		StandInHost.RunFrames(2);
		// After two more frames, goal 1204 is still Incomplete, because its tech is not yet
		// unlocked.
		Assert.Equal(EGoalStage.Incomplete, logic.Determinator(1204).goalData.curStage);

		UIGoalPanel panel = UIRoot.instance.uiGame.goalPanel;
		// The goal panel's entry for the goal is found by its proto id among the pooled entries.
		UIGoalInfoEntry entry = panel.goalInfoPool.Find((UIGoalInfoEntry e) => e.protoId == 1204);
		Assert.True(panel.active && entry.active);
		Assert.Equal("Research basic machines", entry.nameText.text);
		Assert.False(entry.checkImage.gameObject.activeSelf);

		GameMain.history.UnlockTech(1001);
		// Unlocking tech 1001 completes the goal within the call itself, but the panel shows the
		// tick only after the next frame.
		Assert.True(logic.IsGoalComplete(1204));
		StandInHost.RunFrames(1);
		Assert.True(entry.checkImage.gameObject.activeSelf);
		GameMain.End();
	}

	[Fact]
	public void ATechGoalIsIgnoredWhileItsTechIsNeitherResearchedNorQueued()
	{
		GoalLogic logic = StartWithGoals();
		// Goal 1681 is Ignored from the start, since its tech is neither researched nor queued.
		Assert.Equal(EGoalStage.Ignored, logic.Determinator(1681).goalData.curStage);
		GameMain.End();
	}

	[Fact]
	public void TheAllTechsAchievementCountsOnceTheLastTechIsUnlocked()
	{
		Boot.Start(new[] { "7", "8" });
		AchievementDeterminator allTechs = GameMain.data.gameLogic.achievementLogic.determinators[6002];
		Assert.IsType<ACH_UnlockAllTech>(allTechs);
		GameMain.history.UnlockTech(1001);
		// After tech 1001 alone the achievement's val stays 0; it turns to 1 only once 1002 is
		// unlocked too.
		Assert.Equal(0L, allTechs.val);
		GameMain.history.UnlockTech(1002);
		Assert.Equal(1L, allTechs.val);
		GameMain.End();
	}

	[Fact]
	public void ATechUnlockedBeforeItsPreTechIsRecordedAndItsTipShown()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(1);
		UIAbnormalityTip tip = UIRoot.instance.uiGame.abnormalityTip;
		Assert.False(tip.active);

		// Unlocking 1002 while 1001 is still locked records one PreTechUnlocked abnormality, with
		// info "1002 - 1001", and shows the tip as warned.
		GameMain.history.UnlockTech(1002);
		ABN.AbnormalityRuntimeData record = GameMain.data.abnormalData.runtimeDatas[(int)EAbnormality.PreTechUnlocked];
		Assert.Equal(1, record.count);
		Assert.Equal("1002 - 1001", record.info);
		Assert.True(tip.active && tip.isWarned);
		Assert.Equal((int)EAbnormality.PreTechUnlocked, tip.curAbnormalityId);
		Assert.Equal("Pre-Tech Unlocked", tip.abnormalityNameText.text);

		GameMain.history.UnlockTech(1001);
		// Unlocking the missing pre-tech afterwards adds no second record: the count stays 1.
		Assert.Equal(1, record.count);
		GameMain.End();
	}

	[Fact]
	public void TheChecksAndAchievementsLeaveTheStaticTechEventWithTheGame()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(1);
		// While the game runs, the pre-tech check listens on the static onTechUnlocked event.
		Assert.Contains(GameMain.onTechUnlocked.GetInvocationList(), (System.Delegate d) => d.Target is ABN_PreTechUnlocked);
		GameMain.End();
		// After End the event may hold no handlers at all; a null event is read as an empty list
		// before checking that no determinator is still subscribed.
		System.Delegate[] left = (GameMain.onTechUnlocked != null) ? GameMain.onTechUnlocked.GetInvocationList() : new System.Delegate[0];
		Assert.DoesNotContain(left, (System.Delegate d) => d.Target is DeterminatorBase);
	}

	[Fact]
	public void TheGoalSetRegistersTheGroupsAndGoalsOfANewGameWhichTickWithoutFault()
	{
		GoalLogic logic = StartWithGoals();
		// Thirty frames tick every registered goal; the host's exception count must stay 0
		// throughout.
		StandInHost.RunFrames(30);
		Assert.IsType<GD_GroupDysonSwarm>(logic.Determinator(ELGS.EGD_GroupDysonSwarm));
		Assert.IsType<GD_GroupBasicOperations>(logic.Determinator(ELGS._Group_X_Basic_Operations_X_Beginner_Tutorial_X_Craft_To_Construct));
		Assert.IsType<GD_GroupCollectionOperations>(logic.Determinator(ELGS._Group_X_Collection_Operations_X_Surface_Operator_X_Depot));
		Assert.IsType<GD_GroupDestroyPlanetaryBase>(logic.Determinator(ELGS._Group_X_Combat_X_Combat_Training_X_Eliminate_Plane_Energy_Battle_Base));
		Assert.IsType<GD_GroupDestroySpaceDarkFogHive>(logic.Determinator(ELGS._Group_X_Combat_X_Advanced_Combat_X_Destroy_All_Star_Blackfog_Hives));
		Assert.IsType<GD_TurretAmmoCheck>(logic.Determinator(1401));
		GoalDeterminator veins = logic.Determinator(1402);
		Assert.IsType<GD_VeinCoveredByMiner>(veins);
		// Goal 1402 starts as Queued rather than Incomplete.
		Assert.Equal(EGoalStage.Queued, veins.goalData.curStage);
		Assert.Equal(0, StandInHost.ExceptionCount);
		GameMain.End();
	}

	[Fact]
	public void ADelayedTechGoalCompletesOnceItsTechIsUnlockedAndStaysIgnoredWhenItsFirstTickFindsItLocked()
	{
		GoalLogic logic = StartWithGoals();
		UIRoot.instance.uiGame.OnDysonButtonClick();
		// Two delayed tech goals are registered under 9201 and 9202, with techs 1001 and 1002 as
		// their first parameter.
		logic.Register(new GoalData { protoId = 9201, className = "GD_TechUnlockWithDelay", parameters = new long[] { 1001, 0 } });
		logic.Register(new GoalData { protoId = 9202, className = "GD_TechUnlockWithDelay", parameters = new long[] { 1002, 0 } });
		GameMain.history.UnlockTech(1001);
		StandInHost.RunFrames(1);
		// With 1001 unlocked before the first tick, goal 9201 is Queued after one frame and
		// Completed after the second.
		Assert.Equal(EGoalStage.Queued, logic.Determinator(9201).goalData.curStage);
		StandInHost.RunFrames(1);
		Assert.True(logic.IsGoalComplete(9201));
		// Goal 9202 found its tech locked on its first tick and turned Ignored; unlocking 1002
		// later does not complete it.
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
		// The factory storage is replaced by four grids holding 20 of item 1601 and 3 of item
		// 6006.
		factory.factoryStorage.storage = new StorageComponent(4, false);
		factory.factoryStorage.storage.grids[0] = new StorageComponent.GRID { itemId = 1601, count = 20 };
		factory.factoryStorage.storage.grids[1] = new StorageComponent.GRID { itemId = 6006, count = 3 };
		// Both ammo entries start at 0, so after the frame a 1 for 1601 and a 0 for 1602 show
		// which ammo the scan found.
		logic.turretAmmoList[1601] = 0;
		logic.turretAmmoList[1602] = 0;
		StandInHost.RunFrames(1);
		Assert.Equal(1, logic.turretAmmoList[1601]);
		Assert.Equal(0, logic.turretAmmoList[1602]);
		// The three 6006 items in storage give a reconstructionBoosterCount of 3.
		Assert.Equal(3, logic.reconstructionBoosterCount);
		GameMain.End();
	}

	[Fact]
	public void TheAbnormalityLogicHoldsAProtoCheckForEachKindOfProto()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(1);
		ABN.AbnormalityRuntimeData[] records = GameMain.data.abnormalData.runtimeDatas;
		// From the abnormality determinators, this picks the proto check whose protoType is Item.
		ABN_ProtoData items = (ABN_ProtoData)GameMain.data.gameLogic.abnormalityLogic.determinators.Find((AbnormalityDeterminator d) => d is ABN_ProtoData p && p.protoType == (int)EProto.Item);
		Assert.True(items.inited);
		Assert.IsType<ItemProtoTable>(items.protoTable);
		// The check's table holds the very proto object that LDB returns for 1001.
		Assert.Same(LDB.items.Select(1001), items.protoTable.dictionary[1001]);
		// Proto check records are indexed by the ProtoDataInvalid base plus the proto kind, here
		// Recipe.
		Assert.Equal("Proto Data Not Valid", records[(int)EAbnormality.ProtoDataInvalid + (int)EProto.Recipe].name);
		Assert.NotNull(records[(int)EAbnormality.ProtoDataNotCachedByID]);
		GameMain.End();
		// Ending the game leaves the item table with a proto count of 0.
		Assert.Equal(0, items.protoTable.protoCount);
	}

	[Fact]
	public void AutomationGoalsRegisterTheirGroupAndTheLogicCountsTheFactoriesEachTick()
	{
		GoalLogic logic = StartWithGoals();
		GD_GroupAutomation group = Assert.IsType<GD_GroupAutomation>(logic.Determinator(ELGS._Group_X_Automation_X_Main_Automation_X_Final));
		Assert.Equal(2, group.targetFactorySize);
		// The factory count is read before the new entity and miner are added, so the change after
		// one tick can be measured.
		int size = logic.factorySize;

		PlanetFactory factory = GameMain.localPlanet.factory;
		factory.AddEntityData(new EntityData { protoId = 2303 });
		factory.factorySystem.minerPool[1] = new MinerComponent { id = 1, type = EMinerType.Oil };
		// The oil miner sits in pool slot 1, and the cursor is moved to 2 so that the slot lies
		// below it.
		factory.factorySystem.minerCursor = 2;
		StandInHost.RunFrames(1);
		Assert.Equal(size + 1, logic.factorySize);
		Assert.Equal(1, logic.oilWellNum);
		// One oil well and one more factory still leave the group Incomplete against its target of
		// 2.
		Assert.Equal(EGoalStage.Incomplete, group.goalData.curStage);
		GameMain.End();
	}

	[Fact]
	public void TheTutorialWindowStaysShownAfterItPicksItsTutorial()
	{
		Boot.Start(new[] { "42", "16" });
		StandInHost.RunFrames(2);
		UITutorialWindow window = UIRoot.instance.uiGame.tutorialWindow;
		UIRoot.instance.uiGame.OpenTutorialWindow();
		StandInHost.RunFrames(3);
		Assert.True(window.active && window.gameObject.activeSelf);
		// Three frames after opening, the window is still active and has picked tutorial 1001.
		Assert.Equal(1001, window.tutorialId);
		GameMain.End();
	}
}
