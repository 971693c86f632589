// The automation goals of the goal set in a running game, with what their group reads of the factories; the tutorial window stays shown once open.
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class GoalGroupMoreTests
{
	[Fact]
	public void AutomationGoalsRegisterTheirGroupAndTheLogicCountsTheFactoriesEachTick()
	{
		Boot.Start(new[] { "7", "8" });
		GameMain.gameScenario._isGoal = true;
		GameMain.gameScenario._goalLevel = EGoalLevel.Off;
		StandInHost.RunFrames(1);
		GoalLogic logic = GameMain.data.gameLogic.goalLogic;
		GD_GroupAutomation group = Assert.IsType<GD_GroupAutomation>(logic.Determinator(ELGS._Group_X_Automation_X_Main_Automation_X_Final));
		Assert.Equal(2, group.targetFactorySize);
		int size = logic.factorySize;

		PlanetFactory factory = GameMain.localPlanet.factory;
		factory.AddEntityData(new EntityData { protoId = 2303 });
		factory.factorySystem.minerPool[1] = new MinerComponent { id = 1, type = EMinerType.Oil };
		factory.factorySystem.minerCursor = 2;
		StandInHost.RunFrames(1);
		Assert.Equal(size + 1, logic.factorySize);
		Assert.Equal(1, logic.oilWellNum);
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
		Assert.Equal(1001, window.tutorialId);
		GameMain.End();
	}
}
