// Jobs of the boot scene's dev and platform helpers, the reference-speed and product tips and the marker colour entries.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class PlatformTests
{
	[Fact]
	public void ThreadConditionTestWritesTheWorkerMaskWhenAStepEndsWithoutWork()
	{
		Boot.Start(new string[0]);
		TestCustomThreadCondition test = StandInHost.Boot("ThreadTest", typeof(TestCustomThreadCondition)).GetComponent<TestCustomThreadCondition>();
		GameThreadController ctrl = new GameThreadController();
		ctrl.grids = new GameThreadGrid[2];
		for (int i = 0; i < 2; i++)
		{
			ctrl.grids[i] = new GameThreadGrid();
			ctrl.grids[i].task = new GameThreadTask();
		}
		ctrl.grids[1].task.threadMask = 0b1011UL;
		test.threadCtrl = ctrl;
		test.testPossibleConditions = true;
		test.isTesting = true;
		test.timer = 1f;
		StandInHost.RunFrame();
		Assert.Equal(new List<string> { "1011" }, test.workerThreadMasks);
		Assert.Equal(0f, test.timer);
		Object.Destroy(test.gameObject);
	}

	[Fact]
	public void ReferenceSpeedTipAndItsTriggerFollowThePointer()
	{
		Boot.Start(new string[0]);
		UIDriver.EnsureEventSystem();
		GameObject go = StandInHost.Boot("RefSpeedTrigger", typeof(RectTransform), typeof(Image), typeof(UIReferenceSpeedTipTrigger));
		UIReferenceSpeedTipTrigger trigger = go.GetComponent<UIReferenceSpeedTipTrigger>();
		StandInHost.RunFrames(3);
		UIDriver.Click(go);
		Assert.True(trigger.isPointerEnter);
		Assert.Equal(Time.time, trigger.enterTime);
		StandInHost.RunFrames(3);
		trigger.OnPointerExit(new PointerEventData(EventSystem.current));
		Assert.False(trigger.isPointerEnter);
		Assert.Equal(Time.time, trigger.exitTime);
		Assert.True(trigger.exitTime > trigger.enterTime);

		UIReferenceSpeedTip tip = trigger.tip;
		tip.OnPointerEnter(new PointerEventData(EventSystem.current));
		Assert.True(tip.isPointerEnter);
		tip.OnPointerExit(new PointerEventData(EventSystem.current));
		Assert.False(tip.isPointerEnter);
		Object.Destroy(go);
	}

	[Fact]
	public void ProductSimpleTipTriggerNotesWhenThePointerComesAndGoes()
	{
		Boot.Start(new string[0]);
		UIDriver.EnsureEventSystem();
		GameObject go = StandInHost.Boot("ProductTrigger", typeof(RectTransform), typeof(Image), typeof(UIProductSimpleTipTrigger));
		UIProductSimpleTipTrigger trigger = go.GetComponent<UIProductSimpleTipTrigger>();
		StandInHost.RunFrames(2);
		UIDriver.Click(go);
		Assert.True(trigger.isPointerEnter);
		Assert.Equal(Time.time, trigger.enterTime);
		trigger.OnPointerExit(new PointerEventData(EventSystem.current));
		Assert.False(trigger.isPointerEnter);
		Object.Destroy(go);
	}

	[Fact]
	public void MarkerColorEntryShowsItsPresetColour()
	{
		Boot.Start(new string[0]);
		UIMarkerColorEntry entry = StandInHost.Boot("MarkerColor", typeof(RectTransform), typeof(UIMarkerColorEntry)).GetComponent<UIMarkerColorEntry>();
		entry.SetData(3);
		Assert.Equal(3, entry.color);
		Assert.Equal(MarkerComponent.colors[3], entry.colorImage.color);
		Assert.NotEqual(MarkerComponent.colors[0], entry.colorImage.color);
		Assert.False(entry.selectedImage.enabled);
		entry.SetData(0);
		Assert.Equal(MarkerComponent.colors[0], entry.colorImage.color);
		Assert.True(entry.selectedImage.enabled);
		Object.Destroy(entry.gameObject);
	}
}
