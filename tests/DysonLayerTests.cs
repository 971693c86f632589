// The sphere editor's layers, brushes and blueprints, reached through the editor's own buttons: the first layer
// from its add button, the brushes from the toolbox, used with the mouse on the layer in view.
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class DysonLayerTests
{
	/// <summary>
	/// Every click and type path below starts with this prefix.
	/// </summary>
	private const string Panel = "UIRunner/uiRoot/uiGame/dysonEditor/controlPanel/";

	private static DysonSphereLayer AddLayerByButton(UIDysonEditor editor, string radius)
	{
		// The commands run in order: open the add dialogue, type the radius into its first input,
		// confirm. The layer in view is returned.
		Run("click " + Panel + "hierarchy/layerPanel/layerAddButton", "type " + Panel + "addLayerDialogue/input0 " + radius, "click " + Panel + "addLayerDialogue/okButton");
		return editor.selection.viewLayer;
	}

	// A left click with the mouse on the point of the layer at the rotation of its forward direction (the screen's
	// centre).
	private static void ClickAt(UIDysonEditor editor, DysonSphereLayer layer, Quaternion rotation)
	{
		// The DysonNode is built only to carry the point for PointAt. The point lies orbitRadius
		// ahead, turned by the rotation.
		DysonEditorTests.PointAt(editor, new DysonNode { pos = rotation * new Vector3(0f, 0f, layer.orbitRadius) });
		Run("key Mouse0");
	}

	[Fact]
	public void FirstLayerIsAddedThroughItsDialogueFromTheOpenEditorAndAnotherBesideIt()
	{
		UIDysonEditor editor = DysonEditorTests.OpenEditor();
		Assert.Equal(0, editor.sphere.layerCount);
		// With no layers, the add button shows in the hierarchy.
		Assert.True(editor.hierarchy.layerPanel.layerAddButton.gameObject.activeInHierarchy);

		DysonSphereLayer first = AddLayerByButton(editor, "30000");
		Assert.Equal(30000f, first.orbitRadius);
		Assert.True(editor.hierarchy.swarmPanel.active);
		DysonSphereLayer second = AddLayerByButton(editor, "45000");
		Assert.Equal(2, editor.sphere.layerCount);
		Assert.Contains("###" + second.id, Run("screen"));

		// The remove button removes the layer in view, the second one, and the view falls back to
		// the first.
		Run("click " + Panel + "hierarchy/layerPanel/layerRmvButton");
		Assert.Equal(1, editor.sphere.layerCount);
		Assert.Same(first, editor.selection.viewLayer);
		Assert.DoesNotContain("###" + second.id, Run("screen"));
	}

	[Fact]
	public void FrameBrushPickedFromTheToolboxDrawsAFrameBetweenTwoNodesBuiltWithTheNodeBrush()
	{
		UIDysonEditor editor = DysonEditorTests.OpenEditor();
		DysonSphereLayer layer = AddLayerByButton(editor, "30000");
		Run("click " + Panel + "toolbox/nodeButton");
		Assert.Equal(UIDysonEditor.EBrushMode.Node, editor.brushMode);
		ClickAt(editor, layer, Quaternion.identity);
		ClickAt(editor, layer, Quaternion.Euler(0f, 15f, 0f));
		// 16° is one degree from the node at 15°, so the third click is refused as TooClose and
		// two nodes stay.
		ClickAt(editor, layer, Quaternion.Euler(0f, 16f, 0f));
		Assert.Equal(2, layer.nodeCount);
		Assert.Equal(UIDysonBrush_Node.BuildCondition.TooClose, ((UIDysonBrush_Node)editor.brushes[(int)UIDysonEditor.EBrushMode.Node]).condition);

		Run("click " + Panel + "toolbox/frameButton");
		// Picking the frame brush turns the node brush off.
		Assert.False(editor.brushes[(int)UIDysonEditor.EBrushMode.Node].active);
		ClickAt(editor, layer, Quaternion.identity);
		ClickAt(editor, layer, Quaternion.Euler(0f, 15f, 0f));
		Assert.Equal(1, layer.frameCount);
		DysonFrame frame = layer.framePool[1];
		// The frame joins nodes 1 and 2, the first two built.
		Assert.Equal(new[] { 1, 2 }, new[] { frame.nodeA.id, frame.nodeB.id });

		Run("click " + Panel + "toolbox/removeButton");
		// At 7.5°, midway along the frame, the remove brush takes the frame and leaves both nodes.
		ClickAt(editor, layer, Quaternion.Euler(0f, 7.5f, 0f));
		Assert.Equal(0, layer.frameCount);
		Assert.Equal(2, layer.nodeCount);
	}

	[Fact]
	public void LayerCopiedAsABlueprintIsPastedIntoAnotherLayer()
	{
		UIDysonEditor editor = DysonEditorTests.OpenEditor();
		DysonSphereLayer first = AddLayerByButton(editor, "30000");
		int a = first.NewDysonNode(0, new Vector3(0f, 0f, 30000f));
		int b = first.NewDysonNode(0, Quaternion.Euler(0f, 20f, 0f) * new Vector3(0f, 0f, 30000f));
		first.NewDysonFrame(0, a, b, false);
		// The copy button puts the first layer's blueprint into the editor. Pasting into the 45000
		// layer rebuilds both nodes and the frame at that radius.
		Run("click " + Panel + "hierarchy/layerPanel/bpCopyButton1");
		DysonSphereLayer second = AddLayerByButton(editor, "45000");
		Run("click " + Panel + "hierarchy/layerPanel/bpPasteButton1");
		Assert.Equal(2, second.nodeCount);
		Assert.Equal(1, second.frameCount);
		Assert.Equal(45000f, second.nodePool[1].pos.magnitude, 1);

		// Blueprint text that does not parse leaves the second layer unchanged.
		editor.bpText = "L 1 not-a-number";
		editor.controlPanel.buildConfig.ApplyDysonSphereLayerBluePrint(editor.sphere);
		Assert.Equal(2, second.nodeCount);
	}

	[Fact]
	public void FindingANodeWithNoLayerInViewSaysSo()
	{
		UIDysonEditor editor = DysonEditorTests.OpenEditor();
		// With no layer in view, the find-node button sets the panel's error text.
		Run("click " + Panel + "toolbox/nodeInputPanel/findNodeButton");
		Assert.Equal("레이어를 먼저 선택하세요", editor.toolbox.nodeInputPanel.errorText.text);
	}

	[Fact]
	public void ClearLayerAndAdjustOrbitTasksChangeTheLayerTheyName()
	{
		UIDysonEditor editor = DysonEditorTests.OpenEditor();
		DysonSphereLayer layer = AddLayerByButton(editor, "30000");
		layer.NewDysonNode(0, new Vector3(0f, 0f, 30000f));
		// AdjustOrbit names the star by index while ClearLayer names it by id. The 20f argument is
		// not asserted.
		editor.AddOperation(new UIDEOperationAdjustOrbit(GameMain.localStar.index, layer.id, 32000.0, 10f, 20f));
		Assert.Equal(32000f, layer.orbitRadius);
		Assert.Equal(10f, layer.protoOrbit.inclination);
		editor.AddOperation(new UIDEClearLayer(GameMain.localStar.id, layer.id));
		Assert.Equal(0, layer.nodeCount);
	}

	[Fact]
	public void LayerChosenInTheHierarchyShowsItsInfo()
	{
		UIDysonEditor editor = DysonEditorTests.OpenEditor();
		DysonSphereLayer layer = AddLayerByButton(editor, "30000");
		Run("click " + Panel + "toolbox/nodeButton");
		ClickAt(editor, layer, Quaternion.identity);
		ClickAt(editor, layer, Quaternion.Euler(0f, 15f, 0f));
		Run("click " + Panel + "toolbox/frameButton");
		ClickAt(editor, layer, Quaternion.identity);
		ClickAt(editor, layer, Quaternion.Euler(0f, 15f, 0f));

		// Clicking the first layer's button and running a frame shows its info: 0 of its 2 nodes
		// and a radius with two decimals.
		string screen = Run("click " + Panel + "hierarchy/layerPanel/layerButton0", "frames 1", "screen");
		Assert.True(editor.controlPanel.layerInfo.active);
		Assert.Contains("nodeCntText: 0 / 2", screen);
		Assert.Contains("Radius".Translate() + " 30000.00", screen);
	}

	[Fact]
	public void NodeTypeChangedInItsInfoChangesWhatItGivesAndNeeds()
	{
		UIDysonEditor editor = DysonEditorTests.OpenEditor();
		DysonSphereLayer layer = AddLayerByButton(editor, "30000");
		Run("click " + Panel + "toolbox/nodeButton");
		ClickAt(editor, layer, Quaternion.identity);
		Run("click " + Panel + "toolbox/selectButton");
		ClickAt(editor, layer, Quaternion.identity);
		UIDENodeInfo info = editor.controlPanel.nodeInfo;
		DysonNode node = layer.nodePool[1];
		Assert.True(info.active);
		// A new node of type 0 needs no sail points.
		Assert.Equal(0, node._spReq);

		// Option 1201 sets the node's type, gives it the sphere's per-node energy and the per-node
		// sail need. Option 0 takes its energy back to 0.
		string screen = Run("click " + Panel + "nodeInfo/nodeOptionGroup/option1201", "frames 2", "screen");
		Assert.Equal(1201, node.protoId);
		Assert.Equal(editor.sphere.energyGenPerNode, node.energy);
		Assert.Equal(DysonNode.kSpPerNode, node._spReq);
		Assert.Contains("Power Generation".Translate() + " " + node.energy + " W", screen);
		Assert.DoesNotContain("(1:", info.posLongAndLatText.text); // the selected node is listed once

		Run("click " + Panel + "nodeInfo/nodeOptionGroup/option0");
		Assert.Equal(0, node.energy);
	}

	[Fact]
	public void EternalSailsButtonOfADimStarsPaintedLayerAsksTheTopologyForTheSailsStatus()
	{
		UIDysonEditor editor = DysonEditorTests.OpenEditor("7", "16"); // a birth star below one sun's luminosity
		DysonSphereLayer layer = AddLayerByButton(editor, "30000");
		Run("click " + Panel + "toolbox/nodeButton");
		ClickAt(editor, layer, Quaternion.identity);
		// Before painting, the layer's info shows no sphereInfo lines. After one paint click,
		// leftValueText reads 0.
		Assert.DoesNotContain("sphereInfo/", Run("click " + Panel + "hierarchy/layerPanel/layerButton0", "frames 1", "screen"));
		Run("click " + Panel + "toolbox/paintButton");
		ClickAt(editor, layer, Quaternion.identity);
		Assert.Contains("sphereInfo/leftValueText: 0", Run("click " + Panel + "hierarchy/layerPanel/layerButton0", "frames 1", "screen"));

		// The layer is chosen again after the eternal button so its info redraws.
		string screen = Run("click " + Panel + "sphereInfo/eternalButton/button", "click " + Panel + "hierarchy/layerPanel/layerButton0", "frames 1", "screen");
		Assert.Contains("sphereInfo/leftValueText: 180", screen); // a dim star's sails keep the normal status
		Assert.False(editor.sphere.swarm.eternal);
		Assert.False(editor.sphere.injectLockRequired[0]);
		// Its refresh button refreshes and puts nothing in hand.
		Run("click " + Panel + "sphereInfo/refreshButton");
		// After the refresh, nothing is in hand.
		Assert.Equal(0, GameMain.mainPlayer.inhandItemId);
	}

	[Fact]
	public void BrushClickActsOnTheSphereOnlyARefusalShowsItsReasonAndThePowerIsWhatTheNodesGive()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 3");
		// With item 2101 in hand, a click at the screen centre, two frames, a right click and key
		// Y come before the editor is read.
		InHand(2101);
		Run("mouse 960 540", "key Mouse0", "frames 2", "key Mouse1", "key Y", "frames 1");
		UIDysonEditor editor = UIRoot.instance.uiGame.dysonEditor;
		DysonSphereLayer layer = AddLayerByButton(editor, "30000");
		// A layer too near the first is refused, and the orbit tip says why.
		Assert.Contains(Panel + "orbitErrorTip/tipText: The orbit radius is invalid", Run("click " + Panel + "hierarchy/layerPanel/layerAddButton",
			"type " + Panel + "addLayerDialogue/input0 30500", "click " + Panel + "addLayerDialogue/okButton", "screen"));
		// Cancelling the dialogue also clears its error tip.
		Assert.DoesNotContain("orbitErrorTip", Run("click " + Panel + "addLayerDialogue/cancelButton", "screen"));

		// The node brush over the box adds a node and opens no window of the box; a node beside it is refused.
		string screen = Run("click " + Panel + "toolbox/nodeButton", "mouse 960 540", "key Mouse0", "frames 4", "screen");
		Assert.Equal(1, layer.nodeCount);
		Assert.DoesNotContain("[storageWindow]", screen);
		Assert.Contains("overview/genEnergyText: 0W", screen);
		// A second click at the same point is refused.
		Assert.Contains(Panel + "brushCursorErrorTip/tipText: Too close to another node", Run("key Mouse0", "screen"));

		// Typed, the node gives the sphere what its info shows.
		screen = Run("click " + Panel + "toolbox/selectButton", "key Mouse0", "click " + Panel + "nodeInfo/nodeOptionGroup/option1201", "frames 1", "screen");
		Assert.Contains("Power Generation".Translate() + " " + layer.nodePool[1].energy + " W", screen);
		Assert.Contains("overview/genEnergyText: " + UIRoot.FormatPowerNoUnit(layer.nodePool[1].energy) + "W", screen);
	}

	[Fact]
	public void SailConnectionAndRocketsFollowTheStarsRadius()
	{
		StarData star = new StarData { radius = 2f };
		// A star of radius 2 gives a sail connection cost of 360 and a rocket count of 10.
		Assert.Equal(360f, DysonSphere.SailConnectionCost(star));
		Assert.Equal(10, DysonSphere.RocketGen(star));
	}
}
