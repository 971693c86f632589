// The mecha window opened from the game menu's personal button, its fleet and fighter entries, and the
// mecha appearance that the editor saves and loads.
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

/// <summary>
/// xUnit runs the tests of one collection one at a time, which these need because each one drives
/// the static GameMain and UIRoot that Boot.Start sets up.
/// </summary>
[Collection("boot")]
public class MechaWindowTests
{
	[Fact]
	public void PersonalButtonOpensTheMechaWindowShowingTheCoreEnergy()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		Mecha mecha = GameMain.mainPlayer.mecha;
		// The window shows core energy divided by a million with one decimal, so 123 400 000 reads
		// "123.4 / ".
		mecha.coreEnergy = 123400000.0;
		// One bone with its first voxel filled; propValue1_1 is expected to read "1" from this
		// appearance.
		mecha.appearance.customArmor.CreateBone(1, 10, new Vector3Int(1, 1, 1));
		mecha.appearance.customArmor.boneArmors[1].voxels[0] = 1;
		UIGame game = UIRoot.instance.uiGame;
		game.OnPersonalButtonClick();
		StandInHost.RunFrames(1);
		Assert.True(game.mechaWindow.active);
		Assert.StartsWith("123.4 / ", game.mechaWindow.propValue3_1.text);
		Assert.Equal("1", game.mechaWindow.propValue1_1.text);
		// The window holds one ground fleet entry per fleet, and the first fleet shows two fighter
		// slots.
		Assert.Equal(Mecha.kFleetCount, game.mechaWindow.gFleetEntries.Count);
		Assert.Equal(2, game.mechaWindow.gFleetEntries[0].fighterEntries.Count);

		// In the next game the window shows the next game's mecha.
		game.mechaWindow._Close();
		// The same UIGame object is reused for the second game, so its window must now follow that
		// game's mecha.
		GameMain.End();
		GameDesc desc = new GameDesc();
		desc.SetForNewGame(0, 43, 8, 1f);
		// The second game is started directly through DSPGame.StartGame, not through the menus.
		DSPGame.StartGame(desc);
		StandInHost.RunFrames(2);
		GameMain.mainPlayer.mecha.coreEnergy = 5600000.0;
		game.OnPersonalButtonClick();
		// 5 600 000 follows the same rule and reads "5.6 / ".
		Assert.StartsWith("5.6 / ", game.mechaWindow.propValue3_1.text);
		// The fleet entry points at the new game's mecha, not the one from the ended game.
		Assert.Same(GameMain.mainPlayer.mecha, game.mechaWindow.gFleetEntries[0].mecha);
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void FighterClickedIntoAFleetSlotIsTakenFromThePackageAndListedThere()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		Player player = GameMain.mainPlayer;
		// Two of item 5101 go into the package, so the count can be followed as 2, 1 and back to
		// 2.
		player.TryAddItemToPackage(5101, 2, 0, false);
		UIGame game = UIRoot.instance.uiGame;
		game.OnPersonalButtonClick();
		UIMechaFighterEntry entry = game.mechaWindow.gFleetEntries[1].fighterEntries[0];
		// The icon panel and hand are set by hand as a pick in the panel would leave them; the
		// click reads them and then resets actionCode to 0.
		game.iconPanel.actionCode = 1;
		game.iconPanel.needItemCount = 1;
		game.iconPanel.itemTypeSelected = 5101;
		game.hand.protoId = 5101;
		Assert.True(UIDriver.Click(entry.fighterButton.gameObject));
		StandInHost.RunFrames(1);
		// Fleet 1, slot 0 is the slot of gFleetEntries[1].fighterEntries[0] clicked above, and the
		// package drops from 2 to 1.
		Assert.Equal(5101, player.mecha.GetFighter(false, 1, 0).protoId);
		Assert.Equal(1, player.package.GetItemCount(5101));
		Assert.True(entry.fighterIconSprite.enabled);
		Assert.Equal(0, game.iconPanel.actionCode);

		// A right click with an empty hand takes it back into the package.
		game.hand.protoId = 0;
		entry.OnFighterButtonRightClick(0);
		Assert.Equal(0, player.mecha.GetFighter(false, 1, 0).protoId);
		Assert.Equal(2, player.package.GetItemCount(5101));

		// A slot takes nothing the package lacks; a click on a locked slot empties it into the package.
		ModuleFighter locked = player.mecha.GetFighter(false, 1, 3);
		// Item 1201 is not in the package, so nothing is taken and the slot stays empty.
		locked.SetDirective(1201, 1, false, out int none);
		Assert.Equal(0, none);
		Assert.Equal(0, locked.protoId);
		// This takes one of item 5101 straight from the package, leaving 1, without any UI.
		locked.SetDirective(5101, 1, false, out int taken);
		Assert.Equal(1, taken);
		game.iconPanel.actionCode = 1;
		// A click with actionCode 1 on this slot returns its fighter, so the package is back to 2.
		Assert.True(UIDriver.Click(game.mechaWindow.gFleetEntries[1].fighterEntries[3].fighterButton.gameObject));
		Assert.Equal(0, locked.protoId);
		Assert.Equal(2, player.package.GetItemCount(5101));
		Assert.Equal(0, game.iconPanel.actionCode);
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void AppearanceSavedByTheEditorLoadsBackEqualWithItsBoneMaterial()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		// Opened directly on UIRoot; the editor binds to the running game's main player.
		UIRoot.instance.OpenMechaEditor();
		UIMechaEditor editor = UIRoot.instance.uiMechaEditor;
		Assert.Same(GameMain.mainPlayer, editor.player);
		MechaAppearance saved = editor.mechaAppearance;
		// The name, bone and material all change the saved bytes away from a default appearance.
		saved.overrideName = "Blue";
		saved.customArmor.CreateBone(3, 10, new Vector3Int(2, 3, 4));
		saved.customArmor.SetMaterial(1, 7);
		int changed = -1;
		// The handler records the id of the bone whose material channel changes.
		saved.customArmor.onBoneMaterialChange += id => changed = id;
		saved.customArmor.boneArmors[3].SetMaterialChannel(0, 1);
		Assert.Equal(3, changed);
		string path = Path.Combine(GameConfig.mechaDir, "blue.clmecha");
		editor.SaveMechaToFile(path);
		// Saving records the file's path as the editor's current file name.
		Assert.Equal(path, editor.mechaFilename);

		Assert.True(editor.LoadMechaAppearance(path));
		// A load builds a new appearance object whose bytes match the saved one.
		Assert.NotSame(saved, editor.mechaAppearance);
		Assert.Equal(saved.ToByte(), editor.mechaAppearance.ToByte());
		// Channel 0 of bone 3 holds material slot 1 from SetMaterialChannel(0, 1), and slot 1
		// holds 7 from SetMaterial(1, 7).
		Assert.Equal(1, editor.mechaArmor.boneArmors[3].matIds[0]);
		Assert.Equal(7, editor.mechaArmor.materials[1].protoId);
		// The loaded armor's node table refers to the same bone object as its bone list.
		Assert.Same(editor.mechaArmor.boneArmors[3], editor.mechaArmor.nodes[3]);

		// A file cut short or missing loads nothing.
		File.WriteAllBytes(path, new byte[] { 0, 0, 0, 0, 3 });
		// Five bytes are too few for a saved appearance, so the load returns false.
		Assert.False(editor.LoadMechaAppearance(path));
		Assert.Null(MechaAppearance.LoadFrom(path + ".none"));
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
