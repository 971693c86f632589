// The input from the start: the keys of the built-in bindings open and close the game's windows (an override
// set in the options moves a key), escape closes the open window or opens the esc menu.
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class InputTests
{
	private static string Run(params string[] lines)
	{
		StringWriter output = new StringWriter();
		foreach (string line in lines)
		{
			Program.Run(line, output);
		}
		return output.ToString();
	}

	[Fact]
	public void AKeyOpensAndClosesItsWindowThroughItsBinding()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 2");
		UIGame game = UIRoot.instance.uiGame;
		Assert.Contains("[techTree]", Run("key T", "screen"));
		Run("key T");
		Assert.False(game.techTree.active);
		Run("key H");
		Assert.True(game.dashboard.active);
		Run("key G");
		Assert.True(game.globemap.active);
		Run("key M");
		Assert.True(game.starmap.active);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void EscapeClosesTheOpenWindowElseOpensTheEscMenu()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 2", "key C");
		UIGame game = UIRoot.instance.uiGame;
		Run("key Escape");
		Assert.False(game.mechaWindow.active);
		Assert.False(game.escMenu.active);
		Assert.Contains("[escMenu]", Run("key Escape", "screen"));
		Run("key Escape");
		Assert.False(game.escMenu.active);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void AnOverrideSetInTheOptionsMovesAKey()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 2");
		DSPGame.globalOption.InitKeys();
		DSPGame.globalOption.overrideKeys[BuiltinKey.打开物品清单] = new CombineKey((int)KeyCode.F2, 0, ECombineKeyAction.OnceClick, false);
		UIGame game = UIRoot.instance.uiGame;
		Run("key I");
		Assert.False(game.inventoryWindow.active);
		Run("key F2");
		DSPGame.globalOption.FreeKeys();
		Assert.True(game.inventoryWindow.active);
	}
}
