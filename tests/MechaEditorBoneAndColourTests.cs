// The mecha editor's bones picked with the mouse: a click on a bone of the loaded design opens its inspector; a click
// on a colour card of the editor's title opens the colour picker on it, and a colour typed there paints it; an
// appearance saved under a name keeps that name and its colours.
using System.IO;
using UnityEngine;
using Xunit;
using static Tests.Lines;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class MechaEditorBoneAndColourTests
{
	private const string Editor = "UIRunner/uiRoot/uiMechaEditor/";

	[Fact]
	public void BoneClickedWithTheMouseOpensItsInspector()
	{
		Boot.Start(new[] { "42", "8" });
		// A saved design with one bone before the editor's camera.
		MechaAppearance design = new MechaAppearance();
		design.NewDefault();
		design.customArmor.CreateBone(3, 10, new Vector3Int(2, 2, 2));
		design.customArmor.boneArmors[3].position = new Vector3(0f, 0f, 10f);
		string path = Path.Combine(GameConfig.mechaDir, "bone-pick.clmecha");
		Directory.CreateDirectory(GameConfig.mechaDir);
		design.SaveTo(path);
		string screen = Run("frames 2", "click UIRunner/uiRoot/uiGame/gameMenu/button4",
			"click UIRunner/uiRoot/uiGame/windowTrans/mechaWindow/armorCustomizeButton", "screen");
		// Its entry in the load group (the folder may hold others), loaded on the second click.
		string entry = System.Array.Find(screen.Split('\n'), l => l.EndsWith("/nameText: bone-pick")).Replace("/nameText: bone-pick", "");
		int errors = StandInHost.ErrorCount;
		Run("click " + entry + "/loadButton", "click " + entry + "/loadButton");
		Assert.DoesNotContain("nameText: Bone 3", Run("mouse 100 100", "key Mouse0", "frames 1", "screen"));
		Assert.Contains("boneGroup/inspectorPrefab(Clone)/nameText: Bone 3", Run("mouse 960 540", "key Mouse0", "frames 1", "screen"));
		Assert.Equal(errors, StandInHost.ErrorCount);
		File.Delete(path);
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	// A colour typed into the picker is the edited appearance's colour of that card, which the card shows when opened again.
	[Fact]
	public void TitleColourCardClickedOpensTheColourPickerWhichPaintsItsColour()
	{
		Boot.Start(new[] { "42", "8" });
		string cards = Editor + "titleGroup/colorCards/";
		string screen = Run("frames 2", "click UIRunner/uiRoot/uiGame/gameMenu/button4",
			"click UIRunner/uiRoot/uiGame/windowTrans/mechaWindow/armorCustomizeButton", "mouse 1900 1000", "screen");
		Assert.DoesNotContain("colorPicker/", screen);
		screen = Run("click " + cards + "colorCard2", "frames 1", "screen");
		Assert.Contains(cards + "colorPicker/hexaDecInputField: 00000000", screen);
		Run("type " + cards + "colorPicker/hexaDecInputField FF0000FF");
		Assert.Contains(cards + "colorPicker/hexaDecInputField: 00000000", Run("click " + cards + "colorCard3", "frames 1", "screen"));
		Assert.Contains(cards + "colorPicker/hexaDecInputField: FF0000FF", Run("click " + cards + "colorCard2", "frames 1", "screen"));
		Assert.Equal(new Color32(255, 0, 0, 255), UIRoot.instance.uiMechaEditor.mechaAppearance.mainColors[2]);
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	// Two appearances saved under two names with two colours load back each with its own name and colour.
	[Fact]
	public void AppearancesSavedUnderTwoNamesLoadBackWithTheirNamesAndColours()
	{
		Boot.Start(new[] { "42", "8" });
		string cards = Editor + "titleGroup/colorCards/";
		Run("frames 2", "click UIRunner/uiRoot/uiGame/gameMenu/button4", "click UIRunner/uiRoot/uiGame/windowTrans/mechaWindow/armorCustomizeButton");
		foreach (string name in new[] { "Red", "Blue" })
		{
			Run("click " + cards + "colorCard2", "type " + cards + "colorPicker/hexaDecInputField " + (name == "Red" ? "FF0000FF" : "0000FFFF"),
				"type " + Editor + "saveGroup/nameInput " + name + " mecha", "type " + Editor + "saveGroup/fileInput " + name.ToLower() + "-apr",
				"click " + Editor + "saveGroup/saveButton");
		}
		string screen = Run("key Escape", "click UIRunner/uiRoot/uiGame/gameMenu/button4", "click UIRunner/uiRoot/uiGame/windowTrans/mechaWindow/armorCustomizeButton", "screen");
		foreach (string name in new[] { "red", "blue" })
		{
			string entry = System.Array.Find(screen.Split('\n'), l => l.EndsWith("/nameText: " + name + "-apr")).Replace("/nameText: " + name + "-apr", "");
			string loaded = Run("click " + entry + "/loadButton", "click " + entry + "/loadButton", "click " + cards + "colorCard2", "frames 1", "screen");
			Assert.Contains(Editor + "saveGroup/nameInput: " + (name == "red" ? "Red mecha" : "Blue mecha"), loaded);
			Assert.Contains(cards + "colorPicker/hexaDecInputField: " + (name == "red" ? "FF0000FF" : "0000FFFF"), loaded);
			File.Delete(Path.Combine(GameConfig.mechaDir, name + "-apr.clmecha"));
		}
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
