// The advisor's event channel: determinators subscribed to event codes on the bus, raising their tips when the event is published.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class AdvisorEventTests
{
	[Fact]
	public void AdvisorDeterminatorsRaiseTheirTipsFromPublishedEventCodes()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(3);
		AdvisorLogic logic = UIRoot.instance.uiGame.advisorLogic;
		List<int> raised = new List<int>();
		logic.onRandomTip += raised.Add;

		ADV_GameStart start = new ADV_GameStart();
		start.id = 50;
		start.OnInit();
		start.OnRegEvent();
		ADV_OnBuild onBuild = new ADV_OnBuild();
		onBuild.id = 51;
		onBuild.tarItemId = 2001;
		onBuild.OnInit();
		logic.determinators[onBuild.id] = onBuild;
		onBuild.OnRegEvent();
		onBuild.waitTick = 4;

		EventBus.Publish(3100u);
		Assert.Equal(new[] { 50 }, raised);
		Assert.True(start.enabled);

		EventBus.Publish(2105u, 1, 1101, 7);
		Assert.False(onBuild.enabled);
		EventBus.Publish(2105u, 1, 2001, 8);
		Assert.True(onBuild.enabled);
		Assert.True(onBuild.willUnlock);
		StandInHost.RunFrames(2);
		Assert.Equal(new[] { 50 }, raised);
		StandInHost.RunFrames(4);
		Assert.Equal(new[] { 50, 51 }, raised);

		start.OnUnregEvent();
		onBuild.OnUnregEvent();
		start.enabled = false;
		EventBus.Publish(3100u);
		Assert.False(start.enabled);
		Assert.Equal(new[] { 50, 51 }, raised);

		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
