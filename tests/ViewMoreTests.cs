// The sail panel while the player sails, and a window's click sound.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class ViewMoreTests
{
	[Fact]
	public void SailPanelShowsTheLocalGravityWhileThePlayerSails()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		UISailPanel panel = UIRoot.instance.uiGame.sailPanel;
		Player player = GameMain.mainPlayer;
		Assert.False(panel.active);
		player.movementState = EMovementState.Sail;
		player.uVelocity = new VectorLF3(0, 300, 400);
		StandInHost.RunFrames(2);
		Assert.True(panel.active);
		Assert.Equal((int)(GameMain.localPlanet.gravity * 100.0) + "%g", panel.speedValueText.text);
		player.movementState = EMovementState.Walk;
		StandInHost.RunFrames(1);
		Assert.False(panel.active);
		Assert.Equal(0, StandInHost.ExceptionCount);
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
