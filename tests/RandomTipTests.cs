// The game menu's random tips: hidden when the menu opens, a tip pops after its delay, and a click on it shows its
// title and text.
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class RandomTipTests
{
	[Fact]
	public void ARandomTipPopsAfterItsDelayAndItsClickShowsItsTitleAndText()
	{
		Boot.Start(new[] { "42", "16" });
		string tip = "click UIRunner/uiRoot/uiGame/gameMenu/randTipButton0/bodyButton";
		Assert.DoesNotContain("UIMessageBox", Run("frames 5", tip, "screen"));
		string screen = Run("frames 130", tip, "screen");
		Assert.Contains("UIMessageBox/title: " + "701".Translate(), screen);
		Assert.Contains("UIMessageBox/message: " + "700".Translate(), screen);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}
}
