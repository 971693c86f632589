// The build tools of the player's build action: click build, dismantle, upgrade, reform and blueprint paste on
// the local planet of a new game. A test puts the cursor's place where the tools read it (castGround,
// castGroundPos), the game camera asleep so that its ray does not move it.
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

/// <summary>
/// The shared "boot" collection keeps xUnit from running these tests in parallel with the other
/// test classes in it. Each test still boots its own game through StartGame, because every test
/// works on the one global GameMain and UIRoot.
/// </summary>
[Collection("boot")]
public class BuildToolTests
{
	private static Player StartGame()
	{
		// The game is booted from the same two arguments each time, so Ground finds the same patch
		// of ground on each run. Two frames run before any game state is read.
		Boot.Start(new string[] { "42", "16" });
		StandInHost.RunFrames(2);
		// The camera is switched off and GameCamera.main is cleared, so no camera ray overwrites
		// the castGround values that ClickAt writes by hand.
		GameCamera.instance.gameObject.SetActive(false);
		GameCamera.main = null;
		// The assemblers a new game begins with go: the tests count those they give.
		GameMain.mainPlayer.package.TakeItem(2303, 5, out int _);
		return GameMain.mainPlayer;
	}

	// A place on the ground of the local planet where the grid points around stand above (or below) the sea.
	private static Vector3 Ground(PlanetData planet, bool high)
	{
		PlanetRaw data = planet.data;
		// The scan walks the height grid row by row, with each height at row * stride + column.
		// The starting margins keep the 5x5 window around each candidate point inside the grid.
		for (int lat = 4; lat < data.precision - 4; lat++)
		{
			for (int lng = 2; lng < data.stride - 2; lng++)
			{
				bool ok = true;
				for (int i = -2; i <= 2; i++)
				{
					for (int j = -2; j <= 2; j++)
					{
						float h = data.heightData[(lat + i) * data.stride + lng + j];
						// All 25 heights of the window must clear the planet's radius by more than
						// 0.1 in the asked direction. A single point within 0.1 of the radius, or
						// on the wrong side of it, rejects the whole window.
						ok &= high ? h > planet.radius + 0.1f : h < planet.radius - 0.1f;
					}
				}
				if (ok)
				{
					// The first match in scan order is returned as the vertex scaled by that
					// point's height. For example, vertex (0,1,0) at height 200.5 gives
					// (0,200.5,0).
					return data.vertices[lat * data.stride + lng] * data.heightData[lat * data.stride + lng];
				}
			}
		}
		// If the planet has no such patch, the test fails here rather than going on with a default
		// position, because every caller builds or reforms at the returned point.
		throw new Xunit.Sdk.XunitException("no such ground");
	}

	private static void ClickAt(BuildTool tool, Vector3 pos)
	{
		// The tool's cursor fields are written directly, then the left button is pressed and one
		// frame runs, so the tool reads the position and acts on the press in that same frame.
		tool.castGround = true;
		tool.castGroundPos = pos;
		StandInHost.PressMouse(0);
		StandInHost.RunFrame();
	}

	private static int EntityCount(PlanetFactory factory)
	{
		int n = 0;
		// Only live entities are counted: a slot counts only when its stored id equals its index,
		// so slots freed by a dismantle are skipped. The walk starts at 1, where the tests expect
		// the first built entity.
		for (int i = 1; i < factory.entityCursor; i++)
		{
			n += factory.entityPool[i].id == i ? 1 : 0;
		}
		return n;
	}

	[Fact]
	public void ClickToolBuildsTheItemInHandIntoTheLocalFactory()
	{
		Player player = StartGame();
		PlanetFactory factory = GameMain.localPlanet.factory;
		player.package.AddItem(2303, 2, 0, out int _);
		player.inhandItemId = 2303;
		// One frame lets the build action choose its active tool from the held item. With this
		// item in hand, that tool is the click tool.
		StandInHost.RunFrame();
		PlayerAction_Build build = player.controller.actionBuild;
		Assert.Same(build.clickTool, build.activeTool);

		Vector3 pos = Ground(GameMain.localPlanet, true);
		ClickAt(build.clickTool, pos);
		Assert.Equal(1, EntityCount(factory));
		Assert.Equal(2303, factory.entityPool[1].protoId);
		// The build position is compared as normalized directions, so only where the entity sits
		// on the sphere matters, not its height.
		Assert.True((factory.entityPool[1].pos.normalized - pos.normalized).magnitude < 1e-4f);
		// The build took one of the two items from the package: 2 - 1 = 1.
		Assert.Equal(1, player.package.GetItemCount(2303));
	}

	[Fact]
	public void ABuildOverAnEntityOrOverTheSeaOrWithoutTheItemIsRefusedWithItsError()
	{
		Player player = StartGame();
		PlanetFactory factory = GameMain.localPlanet.factory;
		player.inhandItemId = 2303;
		StandInHost.RunFrame();
		BuildTool_Click tool = player.controller.actionBuild.clickTool;
		Vector3 pos = Ground(GameMain.localPlanet, true);
		// The package holds none of the held item after StartGame, so this first click is refused
		// with NotEnoughItem.
		ClickAt(tool, pos);
		Assert.Equal(EBuildCondition.NotEnoughItem, tool.buildPreviews[0].condition);
		Assert.Equal(0, EntityCount(factory));

		player.package.AddItem(2303, 2, 0, out int _);
		ClickAt(tool, pos);
		// The second click lands 2 units to the side along a direction perpendicular to pos. That
		// is near enough to overlap the first entity, so only one entity gets built.
		ClickAt(tool, pos + Vector3.Cross(pos, Vector3.forward).normalized * 2f);
		Assert.Equal(1, EntityCount(factory));
		Assert.Equal(EBuildCondition.Collide, tool.buildPreviews[0].condition);
		// A refused preview also sets the build model's cursor: state -1, with the condition's own
		// text.
		Assert.Equal(-1, player.controller.actionBuild.model.cursorState);
		Assert.Equal(BuildPreview.GetConditionText(EBuildCondition.Collide), player.controller.actionBuild.model.cursorText);

		// Over the sea the build fails with NeedGround, even though an item is left in the
		// package.
		ClickAt(tool, Ground(GameMain.localPlanet, false));
		Assert.Equal(EBuildCondition.NeedGround, tool.buildPreviews[0].condition);
		Assert.Equal(1, EntityCount(factory));
	}

	[Fact]
	public void UpgradeTurnsTheEntityIntoItsNextGradeAndDismantleTakesItBackIntoThePackage()
	{
		Player player = StartGame();
		PlanetFactory factory = GameMain.localPlanet.factory;
		player.package.AddItem(2303, 1, 0, out int _);
		player.package.AddItem(2304, 1, 0, out int _);
		player.inhandItemId = 2303;
		StandInHost.RunFrame();
		Vector3 pos = Ground(GameMain.localPlanet, true);
		ClickAt(player.controller.actionBuild.clickTool, pos);
		Assert.Equal(0, player.package.GetItemCount(2303));

		player.inhandItemId = 0;
		// With nothing in hand, command mode -2 makes the upgrade tool act after one frame. Mode
		// -1 further down does the same for the dismantle tool.
		player.controller.cmd.mode = -2;
		StandInHost.RunFrame();
		ClickAt(player.controller.actionBuild.upgradeTool, pos);
		Assert.Equal(2304, factory.entityPool[1].protoId);
		// The upgrade takes the higher grade from the package and returns the lower grade it
		// replaced, so the counts go from (0,1) to (1,0).
		Assert.Equal((1, 0), (player.package.GetItemCount(2303), player.package.GetItemCount(2304)));

		// The highest grade has none after it.
		ClickAt(player.controller.actionBuild.upgradeTool, pos);
		Assert.Equal(EBuildCondition.Failure, player.controller.actionBuild.upgradeTool.buildPreviews[0].condition);

		player.controller.cmd.mode = -1;
		StandInHost.RunFrame();
		ClickAt(player.controller.actionBuild.dismantleTool, pos);
		Assert.Equal(0, EntityCount(factory));
		// The dismantle frees the entity slot, which EntityCount then skips, and gives back the
		// upgraded item.
		Assert.Equal(1, player.package.GetItemCount(2304));
	}

	[Fact]
	public void ReformGivesTheAreaThePickedTypeAndLevelsItForFoundationsItTakes()
	{
		Player player = StartGame();
		PlanetData planet = GameMain.localPlanet;
		// The package starts with 5 foundations, fewer than the reform area needs, so the first
		// click fails.
		player.package.AddItem(BuildTool_Reform.kFoundationItemId, 5, 0, out int _);
		player.inhandItemId = BuildTool_Reform.kFoundationItemId;
		StandInHost.RunFrame();
		BuildTool_Reform tool = player.controller.actionBuild.reformTool;
		Assert.Same(tool, player.controller.actionBuild.activeTool);
		UIReformSelect select = UIRoot.instance.uiGame.reformSelect;
		Assert.True(select.active);
		// Type 4 is picked in the reform selector. Every reformed point stores this number in
		// reformData.
		select.OnTypeSelectClicked(4);

		Vector3 pos = Ground(planet, false);
		ClickAt(tool, pos);
		Assert.Equal(EBuildCondition.NotEnoughItem, tool.condition);
		// A failed reform changes nothing: the first cursor point keeps type 0.
		Assert.Equal(0, planet.factory.platformSystem.reformData[tool.cursorIndices[0]]);

		player.package.AddItem(BuildTool_Reform.kFoundationItemId, 5, 0, out int _);
		ClickAt(tool, pos);
		Assert.Equal(9, tool.cursorIndices.Count);
		// With 10 foundations, the 9 cursor points use up 9 of them, leaving 10 - 9 = 1.
		Assert.Equal(1, player.package.GetItemCount(BuildTool_Reform.kFoundationItemId));
		foreach (int index in tool.cursorIndices)
		{
			Assert.Equal(4, planet.factory.platformSystem.reformData[index]);
			// Each point is levelled to radius + 0.2. A point picked from below the sea therefore
			// ends up just above it.
			Assert.Equal(planet.radius + 0.2f, planet.data.heightData[index]);
		}
		// Ground reformed once costs nothing the second time.
		ClickAt(tool, pos);
		Assert.Equal(1, player.package.GetItemCount(BuildTool_Reform.kFoundationItemId));
	}

	[Fact]
	public void APastedTwoBuildingBlueprintPlacesTwoEntitiesFromTheLayButton()
	{
		Player player = StartGame();
		PlanetFactory factory = GameMain.localPlanet.factory;
		string path = Path.Combine(Application.persistentDataPath, "two.txt");
		BlueprintData blueprint = UIBlueprintHelper.CreateBlueprintBase();
		blueprint.buildings = new[]
		{
			new BlueprintBuilding { itemId = 2303 },
			new BlueprintBuilding { index = 1, itemId = 2201, localOffset = new Vector3(5f, 0f, 0f) },
		};
		// The blueprint goes out to a file and is loaded back, so paste mode works from the same
		// data a saved blueprint gives. The second building sits 5 units along x from the first.
		Assert.True(UIBlueprintHelper.SaveBlueprintToPath(blueprint, path, null, true));
		player.controller.OpenBlueprintPasteMode(UIBlueprintHelper.LoadBlueprint(path), path);
		// The towers a new game begins with go: the package lacks the tower.
		player.package.TakeItem(2201, 10, out int _);
		// The package gets one item for the first building and none for the second, so exactly one
		// of the two previews lacks its item.
		player.package.AddItem(2303, 1, 0, out int _);
		StandInHost.RunFrame();
		BuildTool_BlueprintPaste tool = player.controller.actionBuild.blueprintPasteTool;
		Assert.Same(tool, player.controller.actionBuild.activeTool);
		UIBpPasteTipController tip = UIRoot.instance.uiGame.blueprintPasteTip;
		UIBpPasteFunctionPanel panel = UIRoot.instance.uiGame.blueprintPastePanel;
		Assert.True(tip.active && panel.active);

		tool.castGround = true;
		tool.castGroundPos = Ground(GameMain.localPlanet, true);
		// The tip and the panel show what the tool found in the frame before.
		StandInHost.RunFrames(2);
		Assert.Equal(2, tool.buildPreviews.Count);
		// The tip counts failing previews by condition: one NotEnoughItem shows as its text
		// followed by " x1".
		Assert.Equal(BuildPreview.GetConditionText(EBuildCondition.NotEnoughItem) + " x1", tip.panelTipText.text);
		Assert.False(panel.layBtn.button.interactable);
		// A click on the disabled lay button builds nothing.
		UIDriver.Click(panel.layBtn.gameObject);
		Assert.Equal(0, EntityCount(factory));

		player.package.AddItem(2201, 1, 0, out int _);
		// After the missing item is added, two frames let the previews and then the panel refresh
		// before the button becomes clickable.
		StandInHost.RunFrames(2);
		Assert.True(panel.layBtn.button.interactable);
		UIDriver.Click(panel.layBtn.gameObject);
		Assert.Equal(2, EntityCount(factory));
		Assert.Equal(new[] { 2303, 2201 }, new[] { factory.entityPool[1].protoId, factory.entityPool[2].protoId });
		// The 5-unit blueprint offset holds on the curved surface to within half a unit.
		Assert.True(Mathf.Abs((factory.entityPool[1].pos - factory.entityPool[2].pos).magnitude - 5f) < 0.5f);
		Assert.Equal(0, player.package.GetItemCount(2201));
	}
}
