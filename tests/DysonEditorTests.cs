// The sphere editor of a running game: opened from the game UI on the local star's sphere, layers and orbits
// added through its dialogues, nodes typed into the node brush's input panel.
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class DysonEditorTests
{
	/// <summary>
	/// The method boots the game, runs two frames, opens the editor with the Dyson button and runs
	/// one more frame so it is active. It is internal because DysonLayerTests calls it too.
	/// </summary>
	internal static UIDysonEditor OpenEditor(string seed = "42", string starCount = "8")
	{
		Boot.Start(new[] { seed, starCount });
		StandInHost.RunFrames(2);
		UIRoot.instance.uiGame.OnDysonButtonClick();
		StandInHost.RunFrames(1);
		return UIRoot.instance.uiGame.dysonEditor;
	}

	/// <summary>
	/// The three inputs take radius, inclination and longitude in that order. The return value is
	/// the layer in view after one frame, not a checked result of the dialogue.
	/// </summary>
	private static DysonSphereLayer AddLayer(UIDysonEditor editor, string radius, string inclination, string longitude)
	{
		UIDEAddLayerDialogue dialogue = editor.controlPanel.addLayerDialogue;
		// AddLayer is called with the editor's own GameObject to open the dialogue.
		editor.AddLayer(editor.gameObject);
		UIDriver.Type(dialogue.input0.gameObject, radius);
		UIDriver.Type(dialogue.input1.gameObject, inclination);
		UIDriver.Type(dialogue.input2.gameObject, longitude);
		UIDriver.Click(dialogue.okButton.gameObject);
		StandInHost.RunFrames(1);
		return editor.selection.viewLayer;
	}

	[Fact]
	public void DysonButtonOpensTheEditorOnTheLocalStarsSphereAndEscClosesIt()
	{
		UIDysonEditor editor = OpenEditor();
		StarData star = GameMain.localStar;
		Assert.True(editor.active);
		Assert.Same(star.dysonSphere, editor.sphere);
		// The editor's sphere is the same object on the star and in the data's sphere array at the
		// star's index.
		Assert.Same(GameMain.data.dysonSpheres[star.index], editor.sphere);
		Assert.Contains(star.displayName, Run("screen"));
		Assert.True(editor.controlPanel.hierarchy.active);
		Assert.True(editor.controlPanel.inspector.active);

		// The first Escape closes only the editor without opening the Esc menu. A second Escape
		// opens the menu.
		Program.Run("key Escape", TextWriter.Null);
		Assert.False(editor.active);
		Assert.False(UIRoot.instance.uiGame.escMenu.active);
		Program.Run("key Escape", TextWriter.Null);
		Assert.True(UIRoot.instance.uiGame.escMenu.active);
	}

	[Fact]
	public void LayerAddedThroughTheDialogueIsListedAndHoldsATypedNode()
	{
		UIDysonEditor editor = OpenEditor();
		DysonSphereLayer layer = AddLayer(editor, "30000", "10", "45");
		Assert.NotNull(layer);
		// The radius and inclination typed come back as set. The longitude of 45 is not asserted.
		Assert.Equal(30000f, layer.orbitRadius);
		Assert.Equal(10f, layer.protoOrbit.inclination);
		Assert.Same(layer, editor.sphere.layersIdBased[layer.id]);
		Assert.True(editor.controlPanel.hierarchy.layerPanel.active);
		// The hierarchy lists the layer as "###" followed by its id.
		Assert.Contains("###" + layer.id, Run("screen"));

		UIDENodeBrushInputPanel panel = editor.toolbox.nodeInputPanel;
		UIDriver.Type(panel.longInput.gameObject, "30");
		UIDriver.Click(panel.inputConfirmButton.gameObject);
		// One node is added at nodePool slot 1, lying on the layer's radius within one decimal
		// place.
		Assert.Equal(1, layer.nodeCount);
		DysonNode node = layer.nodePool[1];
		Assert.Equal(30000f, node.pos.magnitude, 1);
		Assert.Equal(30f, node.cpos.longitude, 1);
	}

	[Fact]
	public void SphereRefusesALayerTooNearAnotherAndANodeTooNearAnother()
	{
		UIDysonEditor editor = OpenEditor();
		DysonSphereLayer layer = AddLayer(editor, "30000", "0", "0");
		// 30500 is 500 from the 30000 layer, so AddLayer returns null and the count stays 1.
		Assert.Null(editor.sphere.AddLayer(30500f, 0f, 0f));
		Assert.Equal(1, editor.sphere.layerCount);

		UIDENodeBrushInputPanel panel = editor.toolbox.nodeInputPanel;
		UIDriver.Type(panel.longInput.gameObject, "30");
		UIDriver.Click(panel.inputConfirmButton.gameObject);
		UIRoot.instance.uiGame.OnDysonButtonClick();
		editor.layerIndex = layer.id;
		// Longitude 31 is one degree from the node at 30. The node is refused as TooClose, the
		// build action records the condition and the cursor tip shows its text.
		UIDriver.Type(panel.longInput.gameObject, "31");
		UIDriver.Click(panel.inputConfirmButton.gameObject);
		Assert.Equal(1, layer.nodeCount);
		Assert.Equal(UIDysonBrush_Node.BuildCondition.TooClose, GameMain.mainPlayer.controller.actionBuild.nodeCondition);
		Assert.Equal("DysonNodeTooClose".Translate(), editor.controlPanel.brushCursorErrorTip.tipText.text);

		UIRoot.instance.uiGame.OnDysonButtonClick();
		// A longitude that is not a number leaves the panel's error text set.
		UIDriver.Type(panel.longInput.gameObject, "east");
		Assert.Equal("경도를 다시 입력하세요".Langue(), panel.errorText.text);

		// Free clears the layer's slot in layersIdBased and lowers layerCount to 0.
		layer.Free();
		Assert.Null(editor.sphere.layersIdBased[layer.id]);
		Assert.Equal(0, editor.sphere.layerCount);
	}

	[Fact]
	public void SwarmOrbitAddedThroughTheDialogueIsHeldAndAnOrbitEditChangesIt()
	{
		UIDysonEditor editor = OpenEditor();
		AddLayer(editor, "30000", "0", "0");
		UIDEAddSwarmDialogue dialogue = editor.controlPanel.addSwarmOrbitDialogue;
		// AddOrbitRadius opens the swarm dialogue for the layer in view, with null as its second
		// argument.
		editor.AddOrbitRadius(editor.selection.viewLayer, null);
		UIDriver.Type(dialogue.input0.gameObject, "20000");
		UIDriver.Type(dialogue.input1.gameObject, "30");
		UIDriver.Click(dialogue.okButton.gameObject);
		DysonSwarm swarm = editor.sphere.swarm;
		int id = editor.selection.orbitId;
		// The swarm then holds exactly the one orbit, the one the selection points at.
		Assert.Equal(new[] { id }, swarm.orbitIds);
		Assert.Equal(20000f, swarm.orbits[id].radius);
		Assert.Equal(30f, swarm.orbits[id].inclination);
		Assert.Single(editor.selection.viewLayer.orbits);

		UIDESwarmOrbitInfo info = editor.controlPanel.swarmOrbitInfo;
		info._Open();
		// Each slider's maximum is raised before its value is set, because a Unity Slider clamps
		// its value into its range.
		info.slider0.maxValue = 40000f;
		info.slider0.value = 25000f;
		info.slider2.maxValue = 360f;
		info.slider2.value = 90f;
		UIDriver.Click(info.editConfirmButton.gameObject);
		Assert.Equal(25000f, swarm.orbits[id].radius);
		Assert.Equal(90f, swarm.orbits[id].lan);

		// Removing the layer's single orbit empties the swarm's orbit ids.
		editor.RemoveOrbitRadius(editor.selection.viewLayer.orbits[0]);
		Assert.Empty(swarm.orbitIds);
	}

	// The mouse on the node, as the editor's camera shows it.
	internal static void PointAt(UIDysonEditor editor, DysonNode node)
	{
		// The node position is scaled by kScaleFactor into the editor's space and projected by its
		// screen camera. Invariant culture keeps "." as the decimal sign in the mouse command.
		Vector3 point = editor.screenCamera.WorldToScreenPoint(node.pos * (float)UIDysonEditor.kScaleFactor);
		Program.Run(string.Format(System.Globalization.CultureInfo.InvariantCulture, "mouse {0} {1}", point.x, point.y), TextWriter.Null);
	}

	/// <summary>
	/// T is added as a component of the editor, given the editor and opened, so mouse commands
	/// reach it.
	/// </summary>
	private static T Brush<T>(UIDysonEditor editor) where T : UIDysonBrush
	{
		// A brush of the editor's brushes (the scene that holds them is missing).
		T brush = editor.gameObject.AddComponent<T>();
		brush.editor = editor;
		brush._Open();
		return brush;
	}

	[Fact]
	public void BrushesJoinNodesWithAFrameSelectItAndRemoveANodeWithItsFrame()
	{
		UIDysonEditor editor = OpenEditor();
		DysonSphereLayer layer = AddLayer(editor, "30000", "0", "0");
		// Node a faces forward, b is 20° round the y axis and far is 40° the other way, 60° from
		// b. All lie at radius 30000.
		int a = layer.NewDysonNode(1, new Vector3(0f, 0f, 30000f));
		int b = layer.NewDysonNode(1, Quaternion.Euler(0f, 20f, 0f) * new Vector3(0f, 0f, 30000f));
		int far = layer.NewDysonNode(1, Quaternion.Euler(0f, -40f, 0f) * new Vector3(0f, 0f, 30000f));

		UIDysonBrush_Frame frameBrush = Brush<UIDysonBrush_Frame>(editor);
		// The clicks a then b make one frame. The b-to-far span is refused as TooLong, so
		// frameCount stays 1.
		foreach (int id in new[] { a, b, far })
		{
			PointAt(editor, layer.nodePool[id]);
			Program.Run("key Mouse0", TextWriter.Null);
		}
		Assert.Equal(1, layer.frameCount);
		Assert.Equal(UIDysonBrush_Frame.BuildCondition.TooLong, frameBrush.condition);
		frameBrush._Close();

		UIDysonBrush_Select select = Brush<UIDysonBrush_Select>(editor);
		PointAt(editor, layer.nodePool[a]);
		Program.Run("key Mouse0", TextWriter.Null);
		Assert.Equal(new[] { layer.nodePool[a] }, editor.selection.selectedNodes);
		Assert.True(editor.controlPanel.nodeInfo.active);
		StandInHost.RunFrames(1);
		// The selected node faces forward, so after one frame its coordinates show as "0.0 ::
		// 0.0".
		Assert.Contains("0.0 :: 0.0", Run("screen"));
		select._Close();

		UIDysonBrush_Remove remove = Brush<UIDysonBrush_Remove>(editor);
		PointAt(editor, layer.nodePool[a]);
		Program.Run("key Mouse0", TextWriter.Null);
		// Removing a clears its pool slot and its frame, empties b's frame list and clears the
		// selection.
		Assert.Null(layer.nodePool[a]);
		Assert.Equal(0, layer.frameCount);
		Assert.Empty(layer.nodePool[b].frames);
		Assert.Empty(editor.selection.selectedNodes);
	}

	[Fact]
	public void ShellBrushMakesAShellOverThreeNodesJoinedByFramesOnce()
	{
		UIDysonEditor editor = OpenEditor();
		DysonSphereLayer layer = AddLayer(editor, "30000", "0", "0");
		int a = layer.NewDysonNode(1, new Vector3(0f, 0f, 30000f));
		int b = layer.NewDysonNode(1, Quaternion.Euler(0f, 20f, 0f) * new Vector3(0f, 0f, 30000f));
		int c = layer.NewDysonNode(1, Quaternion.Euler(20f, 0f, 0f) * new Vector3(0f, 0f, 30000f));
		UIDysonBrush_Frame frameBrush = Brush<UIDysonBrush_Frame>(editor);
		// The clicks a, b, c, a close a triangle with three frames.
		foreach (int id in new[] { a, b, c, a })
		{
			PointAt(editor, layer.nodePool[id]);
			Program.Run("key Mouse0", TextWriter.Null);
		}
		frameBrush._Close();
		Assert.Equal(3, layer.frameCount);

		UIDysonBrush_Shell shellBrush = Brush<UIDysonBrush_Shell>(editor);
		// The first round a, b, c builds the shell. The second finds it already built, so the
		// count stays 1 and the condition reads Exist.
		foreach (int id in new[] { a, b, c, a, b, c })
		{
			PointAt(editor, layer.nodePool[id]);
			Program.Run("key Mouse0", TextWriter.Null);
		}
		Assert.Equal(1, layer.shellCount);
		Assert.Equal(UIDysonBrush_Shell.BuildCondition.Exist, shellBrush.Condition());
	}

	[Fact]
	public void DysonChartShowsTheLocalSpheresPowerAndParts()
	{
		UIDysonEditor editor = OpenEditor();
		DysonSphereLayer layer = AddLayer(editor, "30000", "0", "0");
		layer.NewDysonNode(1, new Vector3(30000f, 0f, 0f));
		// The chart is booted on its own object and opened. One frame fills its texts.
		UIChartDysonSphere chart = StandInHost.Boot("chart", typeof(UIChartDysonSphere)).GetComponent<UIChartDysonSphere>();
		chart._Open();
		StandInHost.RunFrames(1);
		Assert.Equal("1", chart.nodeCountValue.text);
		// The total power text is energyGenPerNode formatted with no unit, then "W", for the one
		// node.
		Assert.Equal(UIRoot.FormatPowerNoUnit(editor.sphere.energyGenPerNode) + "W", chart.totalPowerGenValue.text);
		Assert.True(editor.sphere.energyGenPerNode > 0);
	}

	[Fact]
	public void PaintBrushPaintsTheClickedNodeAndErasesIt()
	{
		UIDysonEditor editor = OpenEditor();
		DysonSphereLayer layer = AddLayer(editor, "30000", "0", "0");
		DysonNode node = layer.nodePool[layer.NewDysonNode(1, new Vector3(0f, 0f, 30000f))];
		UIDysonBrush_Paint brush = editor.brush_paint;
		brush.editor = editor;
		brush.paintingColor = Color.red;
		// The brush is opened with "pwrpainting" and an empty second argument.
		brush._Open("pwrpainting", "");
		PointAt(editor, node);
		Program.Run("key Mouse0", TextWriter.Null);
		// Red is written as bytes 255, 0, 0 with full alpha.
		Assert.Equal(new Color32(255, 0, 0, 255), node.color);

		brush.eraseMode = true;
		// With erase mode on, a second click at the same point sets the node's alpha to 0.
		Program.Run("key Mouse0", TextWriter.Null);
		Assert.Equal(0, node.color.a);
	}

	[Fact]
	public void ColourPickedInThePaletteIsTheColourThePaintBrushWrites()
	{
		UIDysonEditor editor = OpenEditor();
		DysonSphereLayer layer = AddLayer(editor, "30000", "0", "0");
		DysonNode node = layer.nodePool[layer.NewDysonNode(1, new Vector3(0f, 0f, 30000f))];
		UIDEPaintingbox box = editor.controlPanel.paintingbox;
		// The palette is created before its button is used.
		box.colorPalette._Create(); // (the scene that creates the editor's panels is missing)
		box.OnColorPaletteButtonClick(0);
		UIDEColorPalettePanel palette = box.colorPalette;
		Assert.True(palette.active);
		palette.hexaDecInputField.text = "20C040";
		// End-edit applies the hex text, so 20C040 becomes bytes 0x20, 0xC0, 0x40 with alpha 255
		// in the paint brush.
		palette.OnHexaDecimalEndEdit(palette.hexaDecInputField.text);
		StandInHost.RunFrames(1);

		UIDysonBrush_Paint brush = editor.brush_paint;
		brush.editor = editor;
		brush._Open("pwrpainting", "");
		PointAt(editor, node);
		Program.Run("key Mouse0", TextWriter.Null);
		Assert.Equal(new Color32(0x20, 0xC0, 0x40, 255), node.color);
	}
}
