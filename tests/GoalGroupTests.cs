// Goals of the goal set in a running game, the last achievements, and what they read of the game.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class GoalGroupTests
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
	public void TheUnlockTechGoalOfTheSetCompletesWhenItsTechIsResearchedAndThePanelTicksIt()
	{
		GoalLogic logic = StartWithGoals();
		Assert.IsType<GD_UnlockTech>(logic.Determinator(1204));
		StandInHost.RunFrames(2);
		Assert.Equal(EGoalStage.Incomplete, logic.Determinator(1204).goalData.curStage);

		UIGoalPanel panel = UIRoot.instance.uiGame.goalPanel;
		UIGoalInfoEntry entry = panel.goalInfoPool.Find((UIGoalInfoEntry e) => e.protoId == 1204);
		Assert.True(panel.active && entry.active);
		Assert.Equal("Research basic machines", entry.nameText.text);
		Assert.False(entry.checkImage.gameObject.activeSelf);

		GameMain.history.UnlockTech(1001);
		Assert.True(logic.IsGoalComplete(1204));
		StandInHost.RunFrames(1);
		Assert.True(entry.checkImage.gameObject.activeSelf);
		GameMain.End();
	}

	[Fact]
	public void ATechGoalIsIgnoredWhileItsTechIsNeitherResearchedNorQueued()
	{
		GoalLogic logic = StartWithGoals();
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

		GameMain.history.UnlockTech(1002);
		ABN.AbnormalityRuntimeData record = GameMain.data.abnormalData.runtimeDatas[(int)EAbnormality.PreTechUnlocked];
		Assert.Equal(1, record.count);
		Assert.Equal("1002 - 1001", record.info);
		Assert.True(tip.active && tip.isWarned);
		Assert.Equal((int)EAbnormality.PreTechUnlocked, tip.curAbnormalityId);
		Assert.Equal("Pre-Tech Unlocked", tip.abnormalityNameText.text);

		GameMain.history.UnlockTech(1001);
		Assert.Equal(1, record.count);
		GameMain.End();
	}

	[Fact]
	public void TheChecksAndAchievementsLeaveTheStaticTechEventWithTheGame()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(1);
		Assert.Contains(GameMain.onTechUnlocked.GetInvocationList(), (System.Delegate d) => d.Target is ABN_PreTechUnlocked);
		GameMain.End();
		System.Delegate[] left = (GameMain.onTechUnlocked != null) ? GameMain.onTechUnlocked.GetInvocationList() : new System.Delegate[0];
		Assert.DoesNotContain(left, (System.Delegate d) => d.Target is DeterminatorBase);
	}
}
