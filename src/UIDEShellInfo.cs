/*
 * Shows the inspector's selected shells: a title, sail life, angular speeds and a highlight graph
 * of the layer's node points. It also lets the user change the shell type. The inspector opens
 * this panel only when shells holds at least one shell, and the update methods read shells[0].
 * Each frame, _OnUpdate rebuilds the texts and highlights and writes the shells' node points back
 * into the first shell's layer arrays.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIDEShellInfo : ManualBehaviour
{
	[SerializeField] public UIDysonEditor editor;
	[SerializeField] public UIDEControlPanel controlPanel;
	[SerializeField] public RectTransform selfRect;
	[SerializeField] public UIDEPointDescGraph graph;
	[SerializeField] public Text titleText;
	[SerializeField] public Text shellGenText;
	[SerializeField] public RectTransform shellOptionGroup;
	[SerializeField] public UIButton optionButtonPrefab;
	[SerializeField] public UIButton protoButton;
	[SerializeField] public UIButton[] shellProtoButtons;
	public static string shellIconPre;
	public bool showShellOption;
	public List<DysonShell> shells;
	public StringBuilder sbw;

	public override void _OnCreate()
	{
		shells = new List<DysonShell>(24);
		sbw = new StringBuilder();
	}

	public override void _OnDestroy()
	{
	}

	// One option button a type, as the node info makes them.
	public override bool _OnInit()
	{
		UIDENodeInfo.CreateOptionButtons(optionButtonPrefab, shellOptionGroup, OnShellOptionButtonClick);
		return base._OnInit();
	}

	public override void _OnFree()
	{
		shells.Clear();
	}

	public override void _OnRegEvent()
	{
		for (int i = 0; i < shellProtoButtons.Length; i++)
		{
			shellProtoButtons[i].data = 0;
			shellProtoButtons[i].onClick += OnShellProtoButtonClick;
		}
	}

	public override void _OnUnregEvent()
	{
		for (int i = 0; i < shellProtoButtons.Length; i++)
		{
			shellProtoButtons[i].onClick -= OnShellProtoButtonClick;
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
		DysonShell firstShell = shells[0];
		if (firstShell.name != null)
		{
			titleText.text = firstShell.name;
			return;
		}
		titleText.text = "Shell";
		// Without a name, the index is padded to two digits: 7 gives "Shell07" and 12 gives
		// "Shell12".
		if (firstShell.index < 10)
		{
			titleText.text += "0";
		}
		titleText.text += firstShell.index;
	}

	public void UpdateSelfInfo()
	{
		SetTitleText();
		sbw.Length = 0;
		sbw.Append("Sail Life".Translate());
		sbw.Append(" ");
		// Life values come from the first shell only. Angular speeds are listed for every shell,
		// for example "0.100, 0.250".
		sbw.Append(shells[0].life.ToString("0.##"));
		sbw.Append(" / ");
		sbw.Append(shells[0].maxLife.ToString("0.##"));
		sbw.Append("    ");
		sbw.Append("Angular Speed".Translate());
		sbw.Append(" ");
		for (int i = 0; i < shells.Count; i++)
		{
			if (i > 0)
			{
				sbw.Append(", ");
			}
			sbw.Append(shells[i].angularSpeed.ToString("F3"));
		}
		shellGenText.text = sbw.ToString();
		DysonShell dysonShell = shells[0];
		for (int j = 0; j < dysonShell.layer.nodePoints.Length; j++)
		{
			bool flag = false;
			for (int k = 0; k < shells.Count; k++)
			{
				DysonShell dysonShell2 = shells[k];
				for (int l = 0; l < dysonShell2.nodes.Count; l++)
				{
					DysonNode dysonNode = dysonShell2.nodes[l];
					if (dysonNode != null)
					{
						DysonCell cell = dysonNode.cell;
						// A node's point index is its id modulo the layer's nodeCursor; id 25 with
						// nodeCursor 20 gives 5.
						if (cell != null && cell.owner != null && !dysonShell.layer.nodePoints[cell.node.id % cell.layer.nodeCursor].equals(cell.node.point))
						{
							flag = true;
							break;
						}
					}
				}
				if (flag)
				{
					break;
				}
			}
			// With no mismatch, entry j keeps its previous highlight.
			if (!flag)
			{
				continue;
			}
			// flag2 is set when, for some index m, the first node found at m among the shells
			// after the first has the same point as graph entry j.
			bool flag2 = false;
			for (int m = 0; m < dysonShell.layer.nodePoints.Length; m++)
			{
				bool flag3 = false;
				bool flag4 = false;
				for (int n = 1; n < shells.Count; n++)
				{
					DysonShell dysonShell3 = shells[n];
					for (int num = 0; num < dysonShell3.nodes.Count; num++)
					{
						DysonNode dysonNode2 = dysonShell3.nodes[num];
						if (dysonNode2 != null)
						{
							DysonCell cell2 = dysonNode2.cell;
							if (cell2 != null && cell2.owner != null && cell2.node.id % cell2.layer.nodeCursor == m)
							{
								if (!dysonNode2.cell.node.point.equals(graph.gaugePoints[j]))
								{
									flag3 = true;
								}
								flag4 = true;
								break;
							}
						}
					}
					if (flag3 || flag4)
					{
						break;
					}
				}
				if (!flag3 && flag4)
				{
					flag2 = true;
					break;
				}
			}
			graph.gaugePointHighlights[j] = (flag2 ? 1 : 0);
			for (int num2 = 0; num2 < shells.Count; num2++)
			{
				DysonShell dysonShell4 = shells[num2];
				for (int num3 = 0; num3 < dysonShell4.nodes.Count; num3++)
				{
					DysonNode dysonNode3 = dysonShell4.nodes[num3];
					if (dysonNode3 != null)
					{
						DysonCell cell3 = dysonNode3.cell;
						if (cell3 != null && cell3.owner != null && !dysonShell.layer.nodePoints[cell3.node.id % cell3.layer.nodeCursor].equals(cell3.node.point))
						{
							// A mismatched entry is overwritten with the cell's point and half
							// point, so the next frame compares against current values.
							dysonShell.layer.nodePoints[cell3.node.id % cell3.layer.nodeCursor] = cell3.node.point;
							dysonShell.layer.halfNodePoints[cell3.node.id % cell3.layer.nodeCursor] = cell3.node.halfPoint;
						}
					}
				}
			}
		}
	}

	public bool ColorEuqal(Color32 c1, Color32 c2)
	{
		if (c1.r != c2.r || c1.g != c2.g || c1.b != c2.b)
		{
			return false;
		}
		return true;
	}

	public void OnShellProtoButtonClick(int obj)
	{
		showShellOption = !showShellOption;
		shellOptionGroup.gameObject.SetActive(showShellOption);
	}

	public void OnShellOptionButtonClick(int protoId)
	{
		int num = 0;
		foreach (DysonShell shell in shells)
		{
			// A positive type other than 1201 must be an item of prototype 1202; otherwise the
			// shell is skipped.
			if (protoId > 0 && protoId != 1201)
			{
				ItemProto protoById = LDB.protoItem.GetProtoById(protoId);
				if (protoById == null || protoById.prototype != 1202)
				{
					continue;
				}
				// A shell changed here skips the selection rule below. A shell that already has
				// this type falls through to it.
				if (shell.protoId != protoId)
				{
					num++;
					shell.protoId = protoId;
					continue;
				}
			}
			// For type 0, type 1201 and the already-set case, only shells outside the selection,
			// or the focus shell, are touched.
			if (!controlPanel.selection.selectedShells.Contains(shell) || controlPanel.selection.focusShell == shell)
			{
				if (shell.protoId != protoId)
				{
					num++;
					shell.protoId = protoId;
				}
				// A shell with fewer than 3 nodes and a positive type is set to a count of 1 and
				// refreshed.
				if (shell.nodes.Count < 3 && protoId > 0)
				{
					shell.SetProtoCount(1);
					editor.sphere.RefreshShell(shell, syncUpdate: true);
				}
			}
		}
		if (num > 0)
		{
			// Added only when some shell changed. It records the star id, the layer id and the
			// type id as a ushort.
			UIDEOperationChangeProtoId operation = new UIDEOperationChangeProtoId(controlPanel.selection.viewStarData.id, controlPanel.selection.viewLayer.id, new ushort[1] { (ushort)protoId }, UIDEProtoType.DysonShell);
			editor.AddOperation(operation);
		}
	}
}
