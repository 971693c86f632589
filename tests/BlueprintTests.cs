// Blueprints from the start: the copy mode's clicks select buildings and the confirm key copies them into the
// library's inspector, where a name typed saves them; the library lists folders and files, makes a folder, goes
// in and up, and shows a blueprint chosen in the inspector; the paste mode places the chosen blueprint's buildings
// at the mouse with the items of the package.
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class BlueprintTests : System.IDisposable
{
	private const string Browser = "UIRunner/uiRoot/uiGame/windowTrans/blueprintBrowser";

	private const string Inspector = Browser + "/inspector";

	// A new game with an empty blueprint folder; the folder is emptied again after each test.
	private static string StartGame()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 3");
		return EmptyFolder();
	}

	private static string EmptyFolder()
	{
		string root = Path.Combine(Application.persistentDataPath, "Blueprint");
		if (Directory.Exists(root))
		{
			Directory.Delete(root, true);
		}
		return root;
	}

	public void Dispose()
	{
		EmptyFolder();
	}

	[Fact]
	public void TwoClickedBoxesAreCopiedAndSavedUnderTheTypedName()
	{
		string root = StartGame();
		InHand(2101);
		Run("mouse 960 540", "key Mouse0", "mouse 1360 540", "key Mouse0", "key Mouse1");
		PlanetFactory factory = GameMain.localPlanet.factory;
		Assert.Equal(2, factory.entityCount);

		// A second click on a building leaves it out; the confirm key with nothing selected copies nothing.
		Run("key F2", "mouse 960 540", "key Mouse0", "key Mouse0", "key Return");
		Assert.False(UIRoot.instance.uiGame.blueprintBrowser.inspector.active);
		string screen = Run("key Mouse0", "mouse 1360 540", "key Mouse0", "key Return", "frames 1", "screen");
		Assert.Contains(Inspector + "/componentGroup/componentItemPrefab(Clone)/countText: 2", screen);
		Assert.False(GameMain.mainPlayer.controller.actionBuild.blueprintCopyMode);

		screen = Run("type " + Inspector + "/nameInput Boxes", "screen");
		Assert.Contains(Browser + "/contentTrans/fileItemPrefab(Clone)/shortText: Boxes", screen);
		BlueprintData blueprint = UIBlueprintHelper.LoadBlueprint(Path.Combine(root, "Boxes.blueprint"));
		Assert.Equal(new[] { 2101, 2101 }, new[] { blueprint.buildings[0].itemId, blueprint.buildings[1].itemId });
		Assert.Equal((factory.entityPool[2].pos - factory.entityPool[1].pos).magnitude, blueprint.buildings[1].localOffset.magnitude, 3);
		Assert.Equal(2101, blueprint.icons[0]);

		// The name of a file already there is refused: the file keeps its blueprint.
		Run("key F2", "mouse 960 540", "key Mouse0", "key Return", "type " + Inspector + "/nameInput Boxes");
		Assert.Equal(2, UIBlueprintHelper.LoadBlueprint(Path.Combine(root, "Boxes.blueprint")).buildings.Length);
	}

	[Fact]
	public void TheLibraryMakesAFolderGoesInAndUpAndShowsAChosenBlueprint()
	{
		StartGame();
		UIBlueprintBrowser browser = UIRoot.instance.uiGame.blueprintBrowser;
		string screen = Run("key B", "click " + Browser + "/newFolderButton", "click " + Browser + "/newFileButton", "screen");
		Assert.False(browser.upLevelButton.interactable);
		string folder = Path.GetFileName(Directory.GetDirectories(browser.rootPath)[0]);
		string file = Path.GetFileNameWithoutExtension(Directory.GetFiles(browser.rootPath, "*.blueprint")[0]);
		Assert.Contains(Browser + "/contentTrans/fileItemPrefab(Clone)/shortText: " + folder, screen);
		Assert.Contains(Browser + "/contentTrans/fileItemPrefab(Clone)#2/shortText: " + file, screen);

		screen = Run("click " + Browser + "/contentTrans/fileItemPrefab(Clone)#2/uibutton", "click " + Browser + "/contentTrans/fileItemPrefab(Clone)#2/uibutton", "screen");
		Assert.Contains(Inspector + "/nameInput: " + file, screen);

		screen = Run("click " + Browser + "/contentTrans/fileItemPrefab(Clone)/uibutton", "click " + Browser + "/contentTrans/fileItemPrefab(Clone)/uibutton", "screen");
		Assert.Contains(Browser + "/addrTrans/addrItemPrefab(Clone)#2/nameText: " + folder, screen);
		Assert.DoesNotContain(Browser + "/contentTrans/", screen);
		Assert.True(browser.upLevelButton.interactable);
		screen = Run("click " + Browser + "/upLevelButton", "screen");
		Assert.DoesNotContain(Browser + "/addrTrans/addrItemPrefab(Clone)#2", screen);
		Assert.Contains(Browser + "/contentTrans/fileItemPrefab(Clone)/shortText: " + folder, screen);
		// The cut button climbs out of the folder too, as its code does.
		screen = Run("click " + Browser + "/contentTrans/fileItemPrefab(Clone)/uibutton", "click " + Browser + "/contentTrans/fileItemPrefab(Clone)/uibutton", "click " + Browser + "/cutButton", "screen");
		Assert.DoesNotContain(Browser + "/addrTrans/addrItemPrefab(Clone)#2", screen);
	}

	[Fact]
	public void AChosenBlueprintIsPastedAtTheMouseOnceWithThePackagesItems()
	{
		string root = StartGame();
		BlueprintData blueprint = UIBlueprintHelper.CreateBlueprintBase();
		blueprint.shortName = "Towers";
		blueprint.buildings = new[]
		{
			new BlueprintBuilding { itemId = 2201 },
			new BlueprintBuilding { index = 1, itemId = 2201, localOffset = new Vector3(3f, 0f, 0f) },
		};
		UIBlueprintHelper.SaveBlueprintToPath(blueprint, Path.Combine(root, "Towers.blueprint"), null);
		Run("key B", "click " + Browser + "/contentTrans/fileItemPrefab(Clone)/uibutton", "click " + Browser + "/contentTrans/fileItemPrefab(Clone)/uibutton", "key B");
		Run("key F3", "mouse 960 540", "frames 2", "key Mouse0");
		PlanetFactory factory = GameMain.localPlanet.factory;
		Assert.Equal(2, factory.entityCount);
		Assert.Equal(8, GameMain.mainPlayer.package.GetItemCount(2201));

		// The spot is taken now: a second paste there is refused.
		Run("key Mouse0");
		Assert.Equal(2, factory.entityCount);
		Assert.Equal(8, GameMain.mainPlayer.package.GetItemCount(2201));

		// The right mouse key leaves the paste mode, as Escape does: a click elsewhere pastes no more.
		Run("key Mouse1", "mouse 1460 540", "key Mouse0");
		Assert.Equal(2, factory.entityCount);
		Run("key F3", "key Escape");
		Assert.False(GameMain.mainPlayer.controller.actionBuild.blueprintPasteMode);
	}
}
