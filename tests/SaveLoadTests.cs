// Saving and loading a game: the save window, the load window, the main menu's continue button (the last-exit
// save made at quit), the auto save, and the refusals of what isn't a save.
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class SaveLoadTests
{
	[Fact]
	public void SaveWindowWritesTheRunningGameWithItsHeader()
	{
		Boot.Start(new string[] { "42", "16" });
		// The header's tick matches the 30 frames run, one tick per frame.
		StandInHost.RunFrames(30);
		UIRoot.instance.OpenSaveGameWindow();
		UISaveGameWindow window = UIRoot.instance.saveGameWindow;
		UIDriver.Type(window.nameInput.gameObject, "window save");
		Assert.True(UIDriver.Click(window.saveButton.gameObject));
		Assert.False(window.active);
		Assert.True(GameSave.SaveExist("window save"));
		GameSave.ReadHeader("window save", false, out GameSaveHeader header);
		Assert.Equal(30L, header.gameTick);
		// LoadGameDesc reads the galaxy seed from the save without loading the game.
		Assert.Equal(42, GameSave.LoadGameDesc("window save").galaxySeed);
	}

	[Fact]
	public void LoadedGameHasTheSavedSeedStarsTickPositionHistoryAndPreferences()
	{
		GameData data = StartGame(7, 8);
		StandInHost.RunFrames(20);
		data.preferences.reformBrushSize = 5;
		data.preferences.astroNameOverride[3] = "home";
		Assert.True(GameSave.SaveCurrentGame("slot"));
		VectorLF3 pos = data.mainPlayer.uPosition;
		int techs = data.history.techStates.Count;
		int recipes = data.history.recipeUnlocked.Count;
		// Ten frames run after the save, so the loaded values must match the save rather than the
		// live game: tick 20, not 30.
		StandInHost.RunFrames(10);

		UIRoot.instance.OpenLoadGameWindow();
		UILoadGameWindow window = UIRoot.instance.loadGameWindow;
		// The entry is found by file name, and its shown name is the same text.
		UIGameSaveEntry entry = window.entries.Find(e => e.filename == "slot");
		Assert.Equal("slot", entry.nameText.text);
		Assert.False(entry.isCorrupted);
		Assert.True(UIDriver.Click(entry.button.gameObject));
		Assert.Same(entry, window.selected);
		GameMain.instance.LoadSelectedGame(window.selected);
		GameData loaded = GameMain.data;
		Assert.NotSame(data, loaded);
		Assert.Equal(7, loaded.gameDesc.galaxySeed);
		Assert.Equal(8, loaded.galaxy.starCount);
		Assert.Equal(20L, GameMain.gameTick);
		Assert.Equal(pos, loaded.mainPlayer.uPosition);
		Assert.Equal(techs, loaded.history.techStates.Count);
		Assert.Equal(recipes, loaded.history.recipeUnlocked.Count);
		Assert.Equal(5, loaded.preferences.reformBrushSize);
		Assert.Equal("home", loaded.preferences.astroNameOverride[3]);
		StandInHost.RunFrames(1);
		// The loaded game goes on ticking from the saved tick: 20 becomes 21 after one frame.
		Assert.Equal(21L, GameMain.gameTick);
		// The parts with no Import of their own are made as in a new game.
		Assert.NotNull(loaded.trashSystem);
	}

	[Fact]
	public void ContinueButtonLoadsTheGameSavedAtQuit()
	{
		StartGame(11, 8);
		StandInHost.RunFrames(15);
		StandInHost.Quit();
		// Quitting after 15 frames writes the last-exit save, and continue restores tick 15 with
		// the game UI shown instead of the main menu.
		Assert.True(GameSave.SaveExist(GameSave.LastExit));

		Boot.Start(new string[0]);
		StandInHost.RunFrames(2);
		GameMain.End();
		Assert.True(UIDriver.Click(UIRoot.instance.uiMainMenu.continueButton.gameObject));
		Assert.True(GameMain.isRunning);
		Assert.Equal(11, GameMain.data.gameDesc.galaxySeed);
		Assert.Equal(15L, GameMain.gameTick);
		Assert.False(UIRoot.instance.uiMainMenu.active);
		Assert.True(UIRoot.instance.uiGame.active);
	}

	[Fact]
	public void AutoSaveSavesOnTheOptionsInterval()
	{
		// The interval is a global option, so it is restored in finally for later tests.
		int interval = DSPGame.globalOption.autoSaveTime;
		try
		{
			StartGame(5, 8);
			DSPGame.globalOption.autoSaveTime = 1;
			// An old auto save is deleted first so that only a save from this run can pass the
			// check.
			File.Delete(GameSave.AutoSave0FullName);
			StandInHost.RunFrames(30);
			Assert.False(File.Exists(GameSave.AutoSave0FullName));
			StandInHost.RunFrames(40);
			Assert.True(File.Exists(GameSave.AutoSave0FullName));
			GameSave.ReadHeader(GameSave.AutoSave0, false, out GameSaveHeader header);
			// An interval of 1 saves once tick 60 is reached; 30 frames are too few, and by 70
			// frames the save exists with a tick from 60 to 62.
			Assert.InRange(header.gameTick, 60L, 62L);
		}
		finally
		{
			DSPGame.globalOption.autoSaveTime = interval;
		}
	}

	[Fact]
	public void AutoSaveIntervalIsReadBackFromTheSavedOptions()
	{
		Boot.Start(new string[0]);
		GameOption option = DSPGame.globalOption;
		option.autoSaveTime = 120;
		// SaveGlobal writes options.xml under the config root; the finally deletes it so later
		// tests start from fresh options.
		option.SaveGlobal();
		try
		{
			GameOption read = default(GameOption);
			read.LoadGlobal();
			// newlyCreated being false shows the options were read from the file, not made anew.
			Assert.False(GameOption.newlyCreated);
			Assert.Equal(120, read.autoSaveTime);
			Assert.Equal(option.displayMode, read.displayMode);
		}
		finally
		{
			File.Delete(Path.Combine(GameConfig.gameConfig.rootPath, "options.xml"));
		}
	}

	[Fact]
	public void MissingSaveAndAFileThatIsNotASaveAreRefusedAndTheGameGoesOn()
	{
		GameData data = StartGame(3, 8);
		StandInHost.RunFrames(5);
		// Both a missing name and a plain text file are refused, and the running game's data stays
		// the same and goes on ticking from 5 to 6.
		Assert.False(GameSave.LoadCurrentGame("no such save"));
		File.WriteAllText(GameSave.SavePath("not a save"), "plain text, not a save");
		Assert.False(GameSave.LoadCurrentGame("not a save"));
		Assert.Same(data, GameMain.data);
		StandInHost.RunFrames(1);
		Assert.Equal(6L, GameMain.gameTick);
	}

	private const string Load = "UIRunner/uiRoot/loadGameWindow/";

	private const string Options = "UIRunner/uiRoot/optionWindow/";

	// The game is saved under the name from the Esc menu and loaded back from its load window, as a user does
	// (an Escape first leaves a build mode).
	private static void SaveAndLoad(string name)
	{
		// Mouse1 drops whatever is in hand, then Escape is pressed until the Esc menu opens.
		Run("key Mouse1", "frames 1");
		while (!UIRoot.instance.uiGame.escMenu.active)
		{
			Run("key Escape", "frames 1");
		}
		// Esc menu button2 opens the save window, where the name is typed and saved.
		Run("click UIRunner/uiRoot/uiGame/escMenu/button2", "type UIRunner/uiRoot/saveGameWindow/nameInput " + name, "click UIRunner/uiRoot/saveGameWindow/saveButton");
		// Esc menu button3 opens the load window, whose entry for the save is named after it.
		Run("key Escape", "click UIRunner/uiRoot/uiGame/escMenu/button3", "click " + Load + "scrollContentRect/" + name + "/button", "click " + Load + "loadButton", "frames 2");
	}

	[Fact]
	public void LoadedPlayerStandsWhereItStoodWithItsPackageCoreEnergyAndForgeTask()
	{
		StartGame(42, 16);
		// Five W presses move the player, P opens the production list, and a click on the ingot
		// recipe starts one forge task before P closes the list.
		Run("frames 3", "key W", "key W", "key W", "key W", "key W", "frames 2", "key P", "frames 1", "click UIRunner/uiRoot/uiGame/productInfo/recipeEntryTemplate(Clone)", "key P");
		Player player = GameMain.mainPlayer;
		Vector3 pos = player.transform.localPosition;
		double energy = player.mecha.coreEnergy;
		int ore = player.package.GetItemCount(1001);
		Assert.Single(player.mecha.forge.tasks);
		// Key G shows the planet globe, whose position line is kept to compare after the load.
		string before = Run("key G", "frames 1", "screen");
		Run("key G");

		SaveAndLoad("player");
		Assert.NotSame(player, GameMain.mainPlayer);
		player = GameMain.mainPlayer;
		Assert.Equal(pos, player.transform.localPosition);
		// Core energy may fall by up to 1e4 between the save and the check.
		Assert.InRange(player.mecha.coreEnergy, energy - 1e4, energy);
		Assert.Equal(ore, player.package.GetItemCount(1001));
		Assert.Single(player.mecha.forge.tasks);
		string after = Run("key G", "frames 1", "screen");
		Assert.Contains(Line(before, "planetGlobe/positionText1"), after);
		// After 150 more frames the saved forge task finishes and one iron ingot is in the
		// package.
		Run("key G", "frames 150");
		Assert.Equal(1, player.package.GetItemCount(1101));
	}

	[Fact]
	public void LoadedFactoryHoldsItsBuildingsWithTheBoxContentAndStationName()
	{
		StartGame(42, 16);
		Run("frames 3");
		InHand(2101);
		Run("mouse 960 540", "key Mouse0", "key Mouse1");
		InHand(2103);
		// After Mouse1 empties the hand, the second Mouse0 clicks the placed station and opens its
		// window, where the name Hub is typed.
		Run("mouse 1400 540", "key Mouse0", "key Mouse1", "key Mouse0", "frames 4", "type UIRunner/uiRoot/uiGame/windowTrans/stationWindow/nameInput Hub");
		PlanetFactory factory = GameMain.localPlanet.factory;
		// The box's entity ID is kept so that after the load the box is found again through that
		// entity's storageId.
		int boxEntity = factory.factoryStorage.storagePool[1].entityId;
		factory.factoryStorage.storagePool[1].AddItem(1001, 7, 0, out int remainInc);
		int entities = factory.entityCount;

		SaveAndLoad("factory");
		Assert.NotSame(factory, GameMain.localPlanet.factory);
		factory = GameMain.localPlanet.factory;
		Assert.Equal(entities, factory.entityCount);
		Assert.Equal(7, factory.factoryStorage.storagePool[factory.entityPool[boxEntity].storageId].GetItemCount(1001));
		string screen = Run("mouse 1400 540", "key Mouse0", "frames 4", "screen");
		Assert.Contains("stationWindow/nameInput: Hub", screen);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void ABuildingKeepsItsIdAfterALoadAndADismantledOnesIdStaysFreeForTheNext()
	{
		StartGame(42, 16);
		Run("frames 3");
		InHand(2101);
		// Two boxes are placed; X starts dismantling and the click at 960 removes the first one,
		// freeing entity ID 1 and leaving ID 2.
		Run("mouse 960 540", "key Mouse0", "mouse 1300 540", "key Mouse0", "key Mouse1", "key X", "mouse 960 540", "key Mouse0", "key Mouse1");
		PlanetFactory factory = GameMain.localPlanet.factory;
		Assert.Equal(1, factory.entityCount);
		Vector3 pos = factory.entityPool[2].pos;

		SaveAndLoad("freed");
		factory = GameMain.localPlanet.factory;
		Assert.Equal(1, factory.entityCount);
		Assert.Equal(0, factory.entityPool[1].id);
		Assert.Equal(new[] { 2, 2101 }, new[] { factory.entityPool[2].id, factory.entityPool[2].protoId });
		Assert.Equal(pos, factory.entityPool[2].pos);
		// The freed ID 1 is handed out again to the next building added.
		Assert.Equal(1, factory.AddEntityData(default(EntityData)));
	}

	[Fact]
	public void APlanetRenamedInTheGlobeKeepsItsNameAfterALoad()
	{
		StartGame(42, 16);
		Run("frames 3", "type UIRunner/uiRoot/uiGame/planetGlobe/nameInput Home");
		Assert.Equal("Home", GameMain.data.preferences.astroNameOverride[GameMain.localPlanet.id]);

		SaveAndLoad("names");
		Assert.Equal("Home", GameMain.localPlanet.displayName);
		Assert.Contains("planetGlobe/geoInfoText: Home", Run("key G", "frames 1", "screen"));
	}

	[Fact]
	public void DysonLayerWithItsNodesAndFrameAndTheSwarmOrbitComeBackWithTheSpheresPower()
	{
		const string Panel = "UIRunner/uiRoot/uiGame/dysonEditor/controlPanel/";
		StartGame(42, 8);
		// Key Y opens the Dyson editor, and a layer of radius 30000 is added.
		Run("frames 2", "key Y", "frames 1", "click " + Panel + "hierarchy/layerPanel/layerAddButton", "type " + Panel + "addLayerDialogue/input0 30000", "click " + Panel + "addLayerDialogue/okButton");
		UIDysonEditor editor = UIRoot.instance.uiGame.dysonEditor;
		DysonSphere sphere = editor.sphere;
		DysonSphereLayer layer = sphere.layersSorted[0];
		Run("click " + Panel + "toolbox/nodeButton");
		// PointAt aims the editor at the given position; two nodes are placed 15 degrees apart on
		// the layer and then joined by a frame.
		DysonEditorTests.PointAt(editor, new DysonNode { pos = new Vector3(0f, 0f, 30000f) });
		Run("key Mouse0");
		DysonEditorTests.PointAt(editor, new DysonNode { pos = Quaternion.Euler(0f, 15f, 0f) * new Vector3(0f, 0f, 30000f) });
		Run("key Mouse0", "click " + Panel + "toolbox/frameButton");
		DysonEditorTests.PointAt(editor, new DysonNode { pos = new Vector3(0f, 0f, 30000f) });
		Run("key Mouse0");
		DysonEditorTests.PointAt(editor, new DysonNode { pos = Quaternion.Euler(0f, 15f, 0f) * new Vector3(0f, 0f, 30000f) });
		Run("key Mouse0");
		sphere.swarm.NewOrbit(20000f, 10f, 30f);
		Assert.Equal(new[] { 2, 1 }, new[] { layer.nodeCount, layer.frameCount });
		long power = sphere.power;
		Run("key Escape");

		SaveAndLoad("dyson");
		DysonSphere loaded = GameMain.data.dysonSpheres[sphere.starData.index];
		Assert.NotSame(sphere, loaded);
		Assert.Equal(1, loaded.layerCount);
		DysonSphereLayer loadedLayer = loaded.layersSorted[0];
		Assert.Equal(new[] { 2, 1 }, new[] { loadedLayer.nodeCount, loadedLayer.frameCount });
		Assert.Equal(30000f, loadedLayer.orbitRadius);
		// The loaded frame refers to the loaded node 2 itself, so the links between nodes and
		// frames are rebuilt.
		Assert.Same(loadedLayer.nodePool[2], loadedLayer.framePool[1].nodeB);
		Assert.Equal(power, loaded.power);
		Assert.Equal(20000f, loaded.swarm.GetOrbit(1).radius);
		Assert.Contains("layerButton0/text", Run("key Y", "frames 1", "screen"));
	}

	[Fact]
	public void AKeyReboundInTheOptionsIsThatKeyAfterARestartAndAResetKeyStaysReset()
	{
		// This entry is the binding whose default key T opens the tech tree, as the last checks
		// show.
		const string Entry = Options + "keyScrollContentRect/打开科技树/";
		try
		{
			Boot.Start(new string[0]);
			// The key is rebound to J and applied, so the next boot must show J.
			Run("frames 1", "click UIRunner/uiRoot/uiMainMenu/optionsButton", "click " + Entry + "inputUIButton", "key J", "click " + Options + "applyButton");
			Boot.Start(new string[0]);
			Assert.Contains(Entry + "keyText: J", Run("frames 1", "click UIRunner/uiRoot/uiMainMenu/optionsButton", "screen"));
			// The entry is reset to its default and applied, so in the new game J does nothing and
			// T opens the tech tree.
			Run("click " + Entry + "setDefaultUIButton", "click " + Options + "applyButton");
			Boot.Start(new[] { "42", "16" });
			Run("frames 2", "key J");
			Assert.False(UIRoot.instance.uiGame.techTree.active);
			Run("key T");
			Assert.True(UIRoot.instance.uiGame.techTree.active);
		}
		finally
		{
			// The options are reset, their keys freed and saved again so later tests boot with
			// default bindings.
			DSPGame.globalOption.SetDefault();
			DSPGame.globalOption.FreeKeys();
			DSPGame.globalOption.SaveGlobal();
		}
	}

	// The line of the screen that shows the text at the path.
	private static string Line(string screen, string path)
	{
		// Returns the first screen line containing the path followed by a colon, or null if there
		// is none.
		return System.Array.Find(screen.Split('\n'), l => l.Contains(path + ":"));
	}

	private static GameData StartGame(int seed, int starCount)
	{
		// The seed and star count are passed to Boot.Start as its two arguments.
		Boot.Start(new string[] { seed.ToString(), starCount.ToString() });
		return GameMain.data;
	}
}
