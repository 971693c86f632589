/*
 * Shows the inspector's selected nodes of one layer: a title, how many frames and shells each node
 * holds, its power output, the node positions and a graph of the layer's node points. It also lets
 * the user change the node type through option buttons. The inspector opens this panel only when
 * nodes holds at least one node, and the update methods read nodes[0]. Each frame, _OnUpdate
 * rebuilds every text through UpdateSelfInfo and SetPosInfo, which share one StringBuilder that is
 * emptied before each text. UpdateSelfInfo also sets the graph highlights and writes the cells'
 * current points back into the layer point arrays.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIDENodeInfo : ManualBehaviour
{
	[SerializeField] public UIDysonEditor editor;
	[SerializeField] public UIDEControlPanel controlPanel;
	[SerializeField] public RectTransform selfRect;
	[SerializeField] public UIDEPointDescGraph graph;

	[Header("Node Info")]
	[SerializeField] public Text titleText;
	[SerializeField] public Text frameMaintainsText;
	[SerializeField] public Text shellMaintainsText;
	[SerializeField] public Text nodeGenText;
	[SerializeField] public Text posLongAndLatText;
	[SerializeField] public Text posCartesianText;
	[SerializeField] public RectTransform nodeOptionGroup;
	[SerializeField] public UIButton optionButtonPrefab;
	[SerializeField] public UIButton protoButton;
	[SerializeField] public UIButton[] nodeProtoButtons;
	public static string nodeIconPre;
	public bool showNodeOption;
	public List<DysonNode> nodes;
	public StringBuilder sbw;

	public override void _OnCreate()
	{
		nodes = new List<DysonNode>(24);
		sbw = new StringBuilder();
	}

	public override void _OnDestroy()
	{
	}

	public override bool _OnInit()
	{
		UIDENodeInfo.CreateOptionButtons(optionButtonPrefab, nodeOptionGroup, OnNodeOptionButtonClick);
		return base._OnInit();
	}

	// One option button a type: none (0), the plain type (1201) and each item of the type kind (1202), as the shell
	// info's option click takes them; the node and the shell infos make theirs alike.
	public static void CreateOptionButtons(UIButton prefab, RectTransform group, Action<int> onClick)
	{
		List<int> protoIds = new List<int> { 0, 1201 };
		foreach (ItemProto item in LDB.items.dataArray)
		{
			if (item.prototype == 1202)
			{
				protoIds.Add(item.ID);
			}
		}
		foreach (int protoId in protoIds)
		{
			// Each button carries its type id as data, which the shared click handler receives as
			// protoId.
			UIButton button = Instantiate(prefab, group);
			button.name = "option" + protoId;
			button.data = protoId;
			button.onClick += onClick;
		}
	}

	public override void _OnFree()
	{
		nodes.Clear();
	}

	public override void _OnRegEvent()
	{
		for (int i = 0; i < nodeProtoButtons.Length; i++)
		{
			// Proto buttons carry 0 as data; their handler only toggles the option group.
			nodeProtoButtons[i].data = 0;
			nodeProtoButtons[i].onClick += OnNodeProtoButtonClick;
		}
	}

	public override void _OnUnregEvent()
	{
		for (int i = 0; i < nodeProtoButtons.Length; i++)
		{
			nodeProtoButtons[i].onClick -= OnNodeProtoButtonClick;
		}
	}

	public override void _OnOpen()
	{
	}

	public override void _OnClose()
	{
	}

	public override void _OnUpdate()
	{
		UpdateSelfInfo();
	}

	public override void _OnLateUpdate()
	{
	}

	public void SetTitleText()
	{
		// With an owned first cell, the title is its longitude and latitude, for example "30.0 ::
		// -12.5". Otherwise it is the cell's otherNodeCount.
		DysonCell firstCell = nodes[0].firstCell;
		if (firstCell != null && firstCell.owner != null)
		{
			sbw.Length = 0;
			sbw.Append(firstCell.pos.longitude.ToString("F1"));
			sbw.Append(" :: ");
			sbw.Append(firstCell.pos.latitude.ToString("F1"));
			titleText.text = sbw.ToString();
		}
		else
		{
			titleText.text = $"{firstCell.otherNodeCount}";
		}
	}

	public void UpdateSelfInfo()
	{
		DysonSphere dysonSphere = editor.sphere;
		SetTitleText();
		sbw.Length = 0;
		// The first node's count comes first, followed in brackets by the counts that differ from
		// it. For example, counts 3, 3, 5, 2 give "3(5,2)".
		sbw.Append(nodes[0].frames.Count);
		bool flag = false;
		for (int i = 1; i < nodes.Count; i++)
		{
			if (nodes[i].frames.Count != nodes[0].frames.Count)
			{
				flag = true;
				break;
			}
		}
		if (flag)
		{
			sbw.Append("(");
			for (int j = 1; j < nodes.Count; j++)
			{
				if (nodes[j].frames.Count != nodes[0].frames.Count)
				{
					// No comma goes right after the bracket, so the list has no leading comma.
					if (sbw[sbw.Length - 1] != '(')
					{
						sbw.Append(",");
					}
					sbw.Append(nodes[j].frames.Count);
				}
			}
			sbw.Append(")");
		}
		frameMaintainsText.text = sbw.ToString();
		sbw.Length = 0;
		sbw.Append(nodes[0].shells.Count);
		flag = false;
		for (int k = 1; k < nodes.Count; k++)
		{
			if (nodes[k].shells.Count != nodes[0].shells.Count)
			{
				flag = true;
				break;
			}
		}
		if (flag)
		{
			sbw.Append("(");
			for (int l = 1; l < nodes.Count; l++)
			{
				if (nodes[l].shells.Count != nodes[0].shells.Count)
				{
					if (sbw[sbw.Length - 1] != '(')
					{
						sbw.Append(",");
					}
					sbw.Append(nodes[l].shells.Count);
				}
			}
			sbw.Append(")");
		}
		shellMaintainsText.text = sbw.ToString();
		// A node with gravity at or below 0 shows generation only. Any other node shows stored
		// energy over its maximum, then its supply.
		if (nodes[0].gravity <= 0.0)
		{
			sbw.Length = 0;
			sbw.Append("Power Generation".Translate());
			sbw.Append(" ");
			// A node whose protoId is 0 or less shows 0 generation.
			if (nodes[0].protoId > 0)
			{
				sbw.Append(nodes[0].energy);
			}
			else
			{
				sbw.Append(0);
			}
			string text = nodes[0].MultipleOutputStr();
			if (text != null && text.Length > 0)
			{
				sbw.Append(nodes[0].MultipleOutputStr());
			}
			sbw.Append(" W");
			// Construction speed is appended only for a node whose id is below layer 1's
			// nodeCursor, less its nodeRecycleCursor, less 1.
			if (nodes[0].id < dysonSphere.layersIdBased[1].nodeCursor - dysonSphere.layersIdBased[1].nodeRecycleCursor - 1)
			{
				sbw.Append("  Orbit Construction Speed".Translate());
				sbw.Append(" ");
				sbw.Append(dysonSphere.energySystem.layerConstructSpeedMultiplier.ToString("F0"));
				sbw.Append("%");
			}
		}
		else
		{
			sbw.Length = 0;
			sbw.Append("Energy Stored".Translate());
			sbw.Append(" ");
			sbw.Append(nodes[0].energy);
			sbw.Append(" / ");
			sbw.Append(nodes[0].energyMax);
			sbw.Append(" J");
			sbw.Append("   ");
			sbw.Append("Power Generation".Translate());
			sbw.Append(" ");
			if (nodes[0].protoId > 0)
			{
				sbw.Append(nodes[0].supply);
			}
			else
			{
				sbw.Append(0);
			}
			sbw.Append(" W");
		}
		nodeGenText.text = sbw.ToString();
		SetPosInfo();
		sbw.Length = 0;
		sbw.Append("Production Speed".Translate());
		sbw.Append(" +");
		// The graph title shows the multiplier above 100; for example, 150 gives "Production Speed
		// +50%".
		sbw.Append((dysonSphere.energySystem.layerConstructSpeedMultiplier - 100).ToString("F0"));
		sbw.Append("%");
		graph.title = sbw.ToString();
		DysonNode dysonNode = nodes[0];
		// There is one graph entry for each node point of the first node's layer.
		for (int m = 0; m < dysonNode.layer.nodePoints.Length; m++)
		{
			bool flag2 = false;
			foreach (DysonNode node in nodes)
			{
				// A node with gravity at or below 0 checks only its first cell; every other node
				// checks two.
				int num = ((node.gravity <= 0.0) ? 1 : 2);
				for (int num2 = 0; num2 < num; num2++)
				{
					DysonCell cell = node.cells[num2];
					if (cell == null || cell.owner == null)
					{
						continue;
					}
					// The index is pos.y + (layer id − 1) × node_dn; pos.y 5, layer 2 and node_dn
					// 64 give 69. If that is out of range, the fallback is pos.y + (layer id − 2)
					// × node_dn, here 5, in the previous layer, compared against the edge point.
					int num3 = cell.pos.y + (cell.layer.id - 1) * cell.layer.dysonSphere.node_dn;
					if (num3 >= 0 && num3 < cell.layer.nodePoints.Length)
					{
						if (!dysonNode.layer.nodePoints[num3].equals(node.cells[num2].node.point))
						{
							flag2 = true;
							break;
						}
						continue;
					}
					int num4 = cell.pos.y + (cell.layer.id - 2) * cell.layer.dysonSphere.node_dn;
					// A fallback index that is still out of range counts as a mismatch.
					if (num4 < 0 || num4 >= cell.layer.previous.nodePoints.Length || !cell.layer.previous.nodePoints[num4].equals(node.cells[num2].edge.point))
					{
						flag2 = true;
						break;
					}
				}
				if (flag2)
				{
					break;
				}
			}
			// With no mismatch, this entry keeps its previous highlight.
			if (!flag2)
			{
				continue;
			}
			// If any node after the first has an owned cell whose index falls outside both layers,
			// the entry is highlighted as 1.
			bool flag3 = false;
			for (int num5 = 1; num5 < nodes.Count; num5++)
			{
				DysonNode temp = nodes[num5];
				for (int num6 = 0; num6 < temp.cells.Length; num6++)
				{
					DysonCell dysonCell = ((num6 == 0) ? temp.firstCell : temp.secondCell);
					if (dysonCell != null && dysonCell.owner != null)
					{
						int num7 = dysonCell.pos.y + (dysonCell.layer.id - 1) * dysonCell.layer.dysonSphere.node_dn;
						if ((num7 < 0 || num7 >= dysonCell.layer.nodePoints.Length) && (dysonCell.pos.y + (dysonCell.layer.id - 2) * dysonCell.layer.dysonSphere.node_dn < 0 || dysonCell.pos.y + (dysonCell.layer.id - 2) * dysonCell.layer.dysonSphere.node_dn >= dysonCell.layer.previous.nodePoints.Length))
						{
							flag3 = true;
							break;
						}
					}
				}
				if (flag3)
				{
					break;
				}
			}
			graph.gaugePointHighlights[m] = flag3 ? 1 : 0;
		}
		// Copies each owned cell's point and half point into the arrays at the index worked out
		// above, so the arrays hold current points for the next frame's comparison.
		foreach (DysonNode node2 in nodes)
		{
			int num8 = ((node2.gravity <= 0.0) ? 1 : 2);
			for (int n = 0; n < num8; n++)
			{
				DysonCell cell2 = node2.cells[n];
				if (cell2 != null && cell2.owner != null)
				{
					int num9 = cell2.pos.y + (cell2.layer.id - 1) * cell2.layer.dysonSphere.node_dn;
					if (num9 < 0 || num9 >= cell2.layer.nodePoints.Length)
					{
						num9 = cell2.pos.y + (cell2.layer.id - 2) * cell2.layer.dysonSphere.node_dn;
						cell2.layer.previous.nodePoints[num9] = node2.cells[n].edge.point;
						cell2.layer.previous.halfNodePoints[num9] = node2.cells[n].edge.halfPoint;
					}
					else
					{
						cell2.layer.nodePoints[num9] = node2.cells[n].node.point;
						cell2.layer.halfNodePoints[num9] = node2.cells[n].node.halfPoint;
					}
				}
			}
		}
	}

	public bool ColorEuqal(Color32 c1, Color32 c2)
	{
		// Alpha is ignored, so (255,0,0,10) and (255,0,0,255) count as equal.
		if (c1.r != c2.r || c1.g != c2.g || c1.b != c2.b)
		{
			return false;
		}
		return true;
	}

	public void SetPosInfo()
	{
		sbw.Length = 0;
		int count = nodes.Count;
		// A single node is shown plain. Several nodes are numbered and bracketed, for example
		// "(1:10.0, 20.0, 2:30.0, 40.0)".
		bool flag = count > 1;
		if (flag)
		{
			sbw.Append("(");
		}
		for (int i = 0; i < count; i++)
		{
			if (flag)
			{
				sbw.Append((i + 1).ToString());
				sbw.Append(":");
			}
			sbw.Append(nodes[i].cpos.longitude.ToString("F1"));
			sbw.Append(", ");
			sbw.Append(nodes[i].cpos.latitude.ToString("F1"));
			if (i < count - 1)
			{
				sbw.Append(", ");
			}
		}
		if (flag)
		{
			sbw.Append(")");
		}
		posLongAndLatText.text = sbw.ToString();
		sbw.Length = 0;
		if (flag)
		{
			sbw.Append("(");
		}
		for (int j = 0; j < count; j++)
		{
			if (flag)
			{
				sbw.Append((j + 1).ToString());
				sbw.Append(":");
			}
			sbw.Append(nodes[j].cpos.x.ToString("F1"));
			sbw.Append(", ");
			sbw.Append(nodes[j].cpos.y.ToString("F1"));
			sbw.Append(", ");
			sbw.Append(nodes[j].cpos.z.ToString("F1"));
			if (j < count - 1)
			{
				sbw.Append(", ");
			}
		}
		if (flag)
		{
			sbw.Append(")");
		}
		posCartesianText.text = sbw.ToString();
	}

	public void OnNodeProtoButtonClick(int obj)
	{
		showNodeOption = !showNodeOption;
		nodeOptionGroup.gameObject.SetActive(showNodeOption);
	}

	public void OnNodeOptionButtonClick(int protoId)
	{
		int num = 0;
		// Nothing changes when the first node already has this type, even if other nodes differ.
		if (nodes[0].protoId != protoId)
		{
			foreach (DysonNode node in nodes)
			{
				if (node.protoId != protoId)
				{
					num++;
					node.protoId = protoId;
					// Each changed node's supply is refreshed at once.
					controlPanel.editor.sphere.RefreshSupply(node, syncUpdate: true);
				}
			}
		}
		if (num > 0)
		{
			// Added only when at least one node changed. It holds the star id, the layer id and
			// the single type id cast to ushort.
			UIDEOperationChangeProtoId operation = new UIDEOperationChangeProtoId(controlPanel.selection.viewStarData.id, controlPanel.selection.viewLayer.id, new ushort[1] { (ushort)protoId }, UIDEProtoType.DysonNode);
			editor.AddOperation(operation);
		}
	}
}
