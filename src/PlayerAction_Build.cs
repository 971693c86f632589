using System.Collections.Generic;
using UnityEngine;

public class PlayerAction_Build : PlayerAction
{
	public float yaw;

	// The blueprint mode: copying the selected buildings into a blueprint, or pasting the blueprint read from its file.
	public bool blueprintCopyMode;

	public bool blueprintPasteMode;

	public BlueprintData blueprint;

	public string blueprintPath;

	// The build tools, the one at work this tick (none when no tool is active), and the preview model they show.
	public BuildTool_Click clickTool;

	public BuildTool_Path pathTool;

	public BuildTool_Inserter inserterTool;

	public BuildTool_Addon addonTool;

	public BuildTool_Dismantle dismantleTool;

	public BuildTool_Upgrade upgradeTool;

	public BuildTool_Reform reformTool;

	public BuildTool_BlueprintCopy blueprintCopyTool;

	public BuildTool_BlueprintPaste blueprintPasteTool;

	public BuildTool[] tools;

	public BuildTool activeTool;

	public BuildModel model;

	public override void Init(Player _player)
	{
		base.Init(_player);
		this.clickTool = new BuildTool_Click();
		this.pathTool = new BuildTool_Path();
		this.inserterTool = new BuildTool_Inserter();
		this.addonTool = new BuildTool_Addon();
		this.dismantleTool = new BuildTool_Dismantle();
		this.upgradeTool = new BuildTool_Upgrade();
		this.reformTool = new BuildTool_Reform();
		this.blueprintCopyTool = new BuildTool_BlueprintCopy();
		this.blueprintPasteTool = new BuildTool_BlueprintPaste();
		this.tools = new BuildTool[] { this.blueprintPasteTool, this.blueprintCopyTool, this.dismantleTool, this.upgradeTool, this.reformTool, this.pathTool, this.inserterTool, this.addonTool, this.clickTool };
		this.model = new BuildModel();
		this.model.actionBuild = this;
		for (int i = 0; i < this.tools.Length; i++)
		{
			this.tools[i].Init(_player, this);
		}
	}

	public override void Free()
	{
		this.SetActiveTool(null);
		this.tools = null;
		base.Free();
	}

	// The build, dismantle and upgrade keys (read through their bindings) put the player in their mode; the
	// dismantle and upgrade keys leave theirs when in it. A cancel puts the item in hand away and leaves the blueprint
	// paste mode.
	public override void GetInput()
	{
		if (VFInput.onCancel)
		{
			this.player.inhandItemId = 0;
			this.blueprintPasteMode = false;
		}
		if (VFInput.GetBindingDown(BuiltinKey.进入建造模式))
		{
			this.controller.cmd.mode = 0;
		}
		if (VFInput.GetBindingDown(BuiltinKey.进入拆除模式))
		{
			this.controller.cmd.mode = (this.controller.cmd.mode == -1) ? 0 : -1;
		}
		if (VFInput.GetBindingDown(BuiltinKey.进入升级模式))
		{
			this.controller.cmd.mode = (this.controller.cmd.mode == -2) ? 0 : -2;
		}
	}

	// The first tool whose mode the player is in works this tick, on the factory of the planet the player
	// stands on (none works elsewhere); a tool the player left closes.
	public override void GameTick(long timei)
	{
		BuildTool tool = null;
		for (int i = 0; this.player.planetData != null && this.player.planetData.factory != null && i < this.tools.Length; i++)
		{
			if (this.tools[i].DetermineActive())
			{
				tool = this.tools[i];
				break;
			}
		}
		if (tool != null)
		{
			tool.factory = this.player.planetData.factory;
			tool.planet = this.player.planetData;
		}
		this.SetActiveTool(tool);
		if (this.activeTool != null)
		{
			this.activeTool.frame++;
			this.activeTool._OnTick(timei);
		}
	}

	public void SetActiveTool(BuildTool tool)
	{
		if (this.activeTool == tool)
		{
			return;
		}
		if (this.activeTool != null)
		{
			this.activeTool.active = false;
			this.activeTool._OnClose();
		}
		this.activeTool = tool;
		if (tool != null)
		{
			tool.active = true;
			tool.frame = 0;
			tool._OnOpen();
		}
	}

	public void OpenBlueprintCopyMode()
	{
		this.blueprintPasteMode = false;
		this.blueprintCopyMode = true;
	}

	public void OpenBlueprintPasteMode(BlueprintData blueprint, string fullPath)
	{
		this.blueprintCopyMode = false;
		this.blueprintPasteMode = true;
		this.blueprint = blueprint;
		this.blueprintPath = fullPath;
	}

	// Turns the build by the angle (degrees) about its up axis, and the preview with it.
	public void RotateBuild(Transform preview, int angle)
	{
		this.yaw = Mathf.Repeat(this.yaw + (float)angle, 360f);
		if (preview != null)
		{
			preview.Rotate(Vector3.up, (float)angle, Space.Self);
		}
	}

	// The changes the sphere brushes made: the ids of the nodes they added.
	public PlayerAction_Build.DysonBrushManipulation dysonBrushManipulation = new PlayerAction_Build.DysonBrushManipulation();

	// The node brush's verdict on the last node asked for.
	public UIDysonBrush_Node.BuildCondition nodeCondition;

	// A node is built on the editor's layer at the point (the place the longitude, latitude and height give,
	// radius layerRadius + height), brought onto the layer's sphere; refused out of range (no layer, a point
	// that is none) or too close to a node of the layer (kMinNodeDist, on the unit sphere).
	public bool DoAddNodeByInput(bool byInput, Vector3? point, float longitude, float latitude, float layerRadius, float height, int modelOffset, int modelIndex)
	{
		UIDysonEditor editor = UIRoot.instance.uiGame.dysonEditor;
		DysonSphereLayer layer = editor.selection.viewLayer;
		this.nodeCondition = UIDysonBrush_Node.BuildCondition.Ok;
		if (layer == null || point == null || point.Value.sqrMagnitude == 0f)
		{
			this.nodeCondition = UIDysonBrush_Node.BuildCondition.OutOfRange;
		}
		else
		{
			Vector3 dir = point.Value.normalized;
			for (int i = 1; i < layer.nodeCursor; i++)
			{
				DysonNode other = layer.nodePool[i];
				if (other != null && (other.pos.normalized - dir).magnitude < UIDysonBrush_Node.kMinNodeDist)
				{
					this.nodeCondition = UIDysonBrush_Node.BuildCondition.TooClose;
					break;
				}
			}
		}
		if (this.nodeCondition != UIDysonBrush_Node.BuildCondition.Ok)
		{
			editor.controlPanel.brushCursorErrorTip.SetText(("DysonNode" + this.nodeCondition.ToString()).Translate());
			editor.controlPanel.brushCursorErrorTip._Open();
			return false;
		}
		editor.controlPanel.brushCursorErrorTip._Close();
		int nodeId = layer.NewDysonNode(editor.nodeProtoId, point.Value.normalized * layer.orbitRadius);
		this.dysonBrushManipulation.newChanges.Add(nodeId);
		return true;
	}

	public class DysonBrushManipulation
	{
		public List<int> newChanges = new List<int>();
	}

	// The dismantle tool, as the dispenser window names it.
	public BuildTool_Dismantle dismantler
	{
		get
		{
			return this.dismantleTool;
		}
	}
}
