// The bone inspector of the mecha editor: selecting a bone shows it, and its material panel edits the bone's
// armor in the appearance the editor saves.
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class BoneInspectorTests
{
	[Fact]
	public void MaterialPickedWithTheInspectorsMaterialPanelOpenIsInTheSavedAppearance()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		UIRoot.instance.OpenMechaEditor();
		UIMechaEditor editor = UIRoot.instance.uiMechaEditor;
		editor.mechaAppearance.customArmor.CreateBone(3, 10, new Vector3Int(2, 2, 2));
		UIMechaBoneInspector inspector = editor.SelectBone(3);
		StandInHost.RunFrames(1);
		Assert.True(inspector.active);
		Assert.Equal("Bone 3", inspector.nameText.text);
		Assert.True(inspector.infoPanel.active);

		// A material picked with the info panel open leaves the bone as it is.
		editor.voxelToolBox.OnMaterialButtonClick(5);
		StandInHost.RunFrames(1);
		Assert.Equal(0, editor.mechaAppearance.customArmor.boneArmors[3].matIds[0]);

		// The material button's handler (the inspector hides the button itself in _OnRegEvent).
		Assert.False(inspector.funcButton3.gameObject.activeSelf);
		inspector.OnFunctionButton3Click();
		Assert.True(inspector.materialPanel.active);
		Assert.False(inspector.infoPanel.active);
		editor.voxelToolBox.OnMaterialButtonClick(2);
		StandInHost.RunFrames(1);
		Assert.Equal(2, editor.mechaAppearance.customArmor.boneArmors[3].matIds[0]);

		string path = Path.Combine(GameConfig.mechaDir, "bone-material.clmecha");
		editor.SaveMechaToFile(path);
		Assert.True(editor.LoadMechaAppearance(path));
		Assert.Equal(2, editor.mechaAppearance.customArmor.boneArmors[3].matIds[0]);

		// Another bone selected: its own inspector shows, the first one closes.
		editor.mechaAppearance.customArmor.CreateBone(4, 10, new Vector3Int(1, 1, 1));
		UIMechaBoneInspector other = editor.SelectBone(4);
		Assert.NotSame(inspector, other);
		Assert.False(inspector.active);
		Assert.Same(editor.mechaAppearance.customArmor, editor.mecha.mechaModel.armor);
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
