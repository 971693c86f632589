// The mecha editor reached from the mecha window's armor button (its save and load groups, Escape back to the
// game UI), and the fleet's config button whose icon panel offers the fighters that the replicator made for a slot.
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class MechaEditorTests
{
	private const string Editor = "UIRunner/uiRoot/uiMechaEditor/";
	private const string Window = "UIRunner/uiRoot/uiGame/windowTrans/mechaWindow/";

	[Fact]
	public void ArmorButtonOpensTheEditorWhoseSavedAppearanceLoadsBackEqual()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		Program.Run("click UIRunner/uiRoot/uiGame/gameMenu/button4", TextWriter.Null);
		Program.Run("click " + Window + "armorCustomizeButton", TextWriter.Null);
		UIMechaEditor editor = UIRoot.instance.uiMechaEditor;
		Assert.True(editor.active);
		Assert.False(UIRoot.instance.uiGame.active);

		// No file name: the save is refused.
		Program.Run("type " + Editor + "saveGroup/fileInput", TextWriter.Null);
		Program.Run("click " + Editor + "saveGroup/saveButton", TextWriter.Null);
		Assert.Contains("fileErrorTipText: 请更改存储路径", Run("screen"));
		Assert.False(File.Exists(Path.Combine(GameConfig.mechaDir, ".clmecha")));

		editor.mechaAppearance.customArmor.CreateBone(3, 10, new Vector3Int(2, 3, 4));
		Program.Run("type " + Editor + "saveGroup/fileInput armor-test", TextWriter.Null);
		Program.Run("click " + Editor + "saveGroup/saveButton", TextWriter.Null);
		byte[] saved = editor.mechaAppearance.ToByte();
		Assert.True(File.Exists(Path.Combine(GameConfig.mechaDir, "armor-test.clmecha")));
		string screen = Run("screen");
		Assert.Contains("/nameText: armor-test", screen);
		Assert.DoesNotContain("fileErrorTipText", screen);

		// Escape: the game UI comes back; the editor opens again on the default appearance.
		Program.Run("key Escape", TextWriter.Null);
		Assert.False(editor.active);
		Assert.True(UIRoot.instance.uiGame.active);
		Program.Run("click UIRunner/uiRoot/uiGame/gameMenu/button4", TextWriter.Null);
		Program.Run("click " + Window + "armorCustomizeButton", TextWriter.Null);
		Assert.NotEqual(saved, editor.mechaAppearance.ToByte());
		// The entry's load button loads on its confirming second click.
		UIMechaLoadFileEntry entry = editor.loadGroup.fileEntries.Find(e => e.mechaName == "armor-test");
		UIDriver.Click(entry.loadButton.gameObject);
		UIDriver.Click(entry.loadButton.gameObject);
		Assert.Equal(saved, editor.mechaAppearance.ToByte());
		File.Delete(Path.Combine(GameConfig.mechaDir, "armor-test.clmecha"));
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void FighterPickedInTheIconPanelFillsTheSlotItIsClickedInto()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		Player player = GameMain.mainPlayer;
		Program.Run("click UIRunner/uiRoot/uiGame/gameMenu/button4", TextWriter.Null);
		Program.Run("click " + Window + "groundFleetEntry(Clone)/configBtn", TextWriter.Null);
		Assert.Contains("iconPanel/emptyTipText: 背包中没有战斗单位", Run("screen"));

		// The replicator makes an ingot of the start's ore, then a fighter of the ingot.
		string recipe = "UIRunner/uiRoot/uiGame/productInfo/recipeEntryTemplate(Clone)";
		Assert.Contains(recipe + "#4: Fighter", Run("click UIRunner/uiRoot/uiGame/gameMenu/button0", "screen"));
		Run("click " + recipe, "frames 130", "click " + recipe + "#4", "frames 130", "click UIRunner/uiRoot/uiGame/gameMenu/button4");
		string screen = Run("click " + Window + "groundFleetEntry(Clone)/configBtn", "screen");
		Assert.Contains("iconEntryTemplate(Clone): Fighter x1", screen);
		Assert.DoesNotContain("Iron ore", screen);
		Program.Run("click UIRunner/uiRoot/uiGame/iconPanel/iconEntryTemplate(Clone)", TextWriter.Null);
		Program.Run("click " + Window + "groundFleetEntry(Clone)/fighterEntry(Clone)/fighterButton", TextWriter.Null);
		Assert.Equal(5101, player.mecha.GetFighter(false, 0, 0).protoId);
		Assert.Equal(0, player.package.GetItemCount(5101));
		Assert.False(UIRoot.instance.uiGame.iconPanel.active);
		Assert.Contains("groundFleetEntry(Clone)/countText: 1/3", Run("screen"));
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
