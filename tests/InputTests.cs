// The input from the start: the keys of the built-in bindings open and close the game's windows (an override
// set in the options moves a key), escape closes the open window or opens the esc menu.
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

/// <summary>
/// Each test boots a new game with the arguments "42" and "16" and drives it through the same input
/// lines a user types. None of these tests calls GameMain.End.
/// </summary>
[Collection("boot")]
public class InputTests
{
	[Fact]
	public void AKeyOpensAndClosesItsWindowThroughItsBinding()
	{
		Boot.Start(new[] { "42", "16" });
		// Two frames let the game UI come up before any key is sent.
		Run("frames 2");
		UIGame game = UIRoot.instance.uiGame;
		// T toggles the tech tree: the first press opens it and the second closes it.
		Assert.Contains("[techTree]", Run("key T", "screen"));
		Run("key T");
		Assert.False(game.techTree.active);
		// H, G and M are each checked only for opening their window.
		Run("key H");
		Assert.True(game.dashboard.active);
		Run("key G");
		Assert.True(game.globemap.active);
		Run("key M");
		Assert.True(game.starmap.active);
		// An ExceptionCount of 0 checks that none of the key presses raised an exception in the
		// host.
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void EscapeClosesTheOpenWindowElseOpensTheEscMenu()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 2", "key C");
		UIGame game = UIRoot.instance.uiGame;
		// With the mecha window open, the first Escape only closes that window and does not also
		// open the esc menu. Only the next Escape, with nothing open, opens the esc menu, and a
		// third closes it.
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
		// FreeKeys runs after F2 has been handled, so the window's state is already set when it is
		// checked.
		DSPGame.globalOption.FreeKeys();
		Assert.True(game.inventoryWindow.active);
	}

	[Fact]
	public void ARayFromAboveLandsOnTheLocalPlanetsGroundOrOnABuilding()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 2");
		PlanetData planet = GameMain.localPlanet;
		Vector3 up = planet.runtimeRotation * Vector3.up;
		// The ray starts 30 units above the surface along the planet's rotated up axis and points
		// straight down. The terrain hit must therefore lie 30 away, within 2.
		Ray ray = new Ray(up * (planet.realRadius + 30f), -up);
		RaycastHit hit;
		Assert.True(Physics.Raycast(ray, out hit, 100f, (int)LayerMaskPreset.Terrain));
		Assert.Equal(30f, hit.distance, 2f);
		EntityData entity = default(EntityData);
		entity.pos = up * planet.realRadius;
		// An entity added at ground level right below the ray gets a collider in entityColliders.
		// The unmasked ray then hits that collider first.
		int id = planet.factory.AddEntityData(entity);
		Assert.True(Physics.Raycast(ray, out hit, 100f));
		Assert.Same(planet.physics.entityColliders[id], hit.collider);
		planet.factory.RemoveEntityData(id);
		// After the entity is removed and one frame has run, the first hit is an object on layer 9
		// instead.
		Run("frames 1");
		Assert.True(Physics.Raycast(ray, out hit, 100f));
		Assert.Equal(9, hit.collider.gameObject.layer);
	}

	[Fact]
	public void MistakesOnTheInputAreReportedAndTheProgramGoesOn()
	{
		Boot.Start(new[] { "abc", "16" });
		// With "abc" as the first argument, the unknown key Wx is reported in the output. The main
		// menu is still active after the following lines, and nothing threw.
		Assert.Contains("no key named Wx", Run("key Wx", "mouse 1 2 3", "frames 2"));
		Assert.True(UIRoot.instance.uiMainMenu.active);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void APathNamesTheNthOfRowsThatShareANameAsTheScreenShowsThem()
	{
		Boot.Start(new[] { "42", "16" });
		string screen = Run("frames 2", "screen");
		string row = "UIRunner/uiRoot/uiGame/spaceGuide/entryPrefab(Clone)";
		// "#2" picks the second row with that path in the order the screen lists them. A path
		// without "#n" names the first row, which is a different object.
		Transform second = StandInHost.FindByPath(row + "#2").transform;
		Assert.Equal("entryPrefab(Clone)", second.name);
		Assert.NotSame(StandInHost.FindByPath(row), second.gameObject);
		Assert.Contains(row + "#2/nameText: " + second.Find("nameText").GetComponent<UnityEngine.UI.Text>().text, screen);
		// A "#99" past the last row is reported as text naming the path, not thrown.
		Assert.Contains("no object at " + row + "#99", Run("click " + row + "#99"));
	}

	[Fact]
	public void ARayThroughTheScreensCentreLandsOnTheLocalPlanetsGround()
	{
		Boot.Start(new[] { "42", "16" });
		// After three frames the mouse is put at the screen's centre, which Input.mousePosition
		// then returns.
		Run("frames 3", "mouse " + Screen.width / 2 + " " + Screen.height / 2);
		Assert.NotNull(GameCamera.main);
		RaycastHit hit;
		Assert.True(Physics.Raycast(GameCamera.main.ScreenPointToRay(Input.mousePosition), out hit, 800f, (int)LayerMaskPreset.Terrain));
		// Comparing the hit point's magnitude with realRadius means the planet is centred on the
		// world origin here.
		Assert.Equal(GameMain.localPlanet.realRadius, hit.point.magnitude, 1f);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void TheDismantleAndUpgradeKeysPutThePlayerInTheirModes()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 2", "key X");
		PlayerController controller = GameMain.mainPlayer.controller;
		// X enters mode -1 with BuildTool_Dismantle as the active tool. U enters mode -2, and a
		// second U returns to mode 0.
		Assert.Equal(-1, controller.cmd.mode);
		Assert.IsType<BuildTool_Dismantle>(controller.actionBuild.activeTool);
		Run("key U");
		Assert.Equal(-2, controller.cmd.mode);
		Run("key U");
		Assert.Equal(0, controller.cmd.mode);
	}

	[Fact]
	public void TheMoveKeysWorkAfterAButtonClickAndNotWhileATextFieldHasTheFocus()
	{
		Boot.Start(new[] { "42", "16" });
		Player player = GameMain.mainPlayer;
		Run("frames 2", "click UIRunner/uiRoot/uiGame/gameMenu/button3", "key Escape");
		// The click on button3 followed by Escape leaves the tech tree closed. The three W presses
		// then still move the player, so a clicked button does not keep the keyboard.
		Assert.False(UIRoot.instance.uiGame.techTree.active);
		Vector3 at = player.position;
		Run("key W", "key W", "key W");
		Assert.NotEqual(at, player.position);

		// The statistics' search field, typed into, keeps the focus until a press on nothing.
		Run("key K", "type UIRunner/uiRoot/uiGame/windowTrans/statWindow/productNameInputField ore");
		at = player.position;
		Run("key W", "key W", "key W");
		Assert.Equal(at, player.position);
		// A Mouse0 press at the screen's centre drops the field's focus, and W moves the player
		// again.
		Run("mouse 960 540", "key Mouse0", "key W", "key W", "key W");
		Assert.NotEqual(at, player.position);
	}
}
