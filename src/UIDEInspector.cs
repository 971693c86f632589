/*
 * Chooses which info panels the Dyson sphere editor's inspector shows for the current view and
 * selection, and fills their lists. _OnInit copies the panel references from the hierarchy and
 * control panel, so it must run before any refresh. Opening the inspector, a change of viewed star
 * and a change of selection all reach SetInfo through RefreshLayout. SetInfo hides every panel,
 * adds the selected nodes, their frames and shells, swarm paints and swarm orbits to the panels'
 * lists, and opens each panel whose list is not empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIDEInspector : ManualBehaviour
{
	[SerializeField] public UIDysonEditor editor;
	[SerializeField] public UIDEControlPanel controlPanel;
	[SerializeField] public UIDEHierarchy hierarchy;
	[SerializeField] public RectTransform selfRect;
	public UIDEOverview overview;
	public UIDESphereInfo sphereInfo;
	public UIDELayerInfo layerInfo;
	public UIDESwarmOrbitInfo swarmInfo;
	public UIDENodeInfo nodeInfo;
	public UIDEFrameInfo frameInfo;
	public UIDEShellInfo shellInfo;
	public StringBuilder sbw;

	public override void _OnCreate()
	{
		sbw = new StringBuilder();
	}

	public override void _OnDestroy()
	{
	}

	public override bool _OnInit()
	{
		overview = hierarchy.overview;
		sphereInfo = controlPanel.sphereInfo;
		layerInfo = controlPanel.layerInfo;
		swarmInfo = controlPanel.swarmOrbitInfo;
		nodeInfo = controlPanel.nodeInfo;
		frameInfo = controlPanel.frameInfo;
		shellInfo = controlPanel.shellInfo;
		return base._OnInit();
	}

	public override void _OnFree()
	{
	}

	public override void _OnRegEvent()
	{
		GameMain.onViewStarChange += OnViewStarChange;
		editor.onSelectionChange += OnSelectionChange;
	}

	public override void _OnUnregEvent()
	{
		GameMain.onViewStarChange -= OnViewStarChange;
		editor.onSelectionChange -= OnSelectionChange;
	}

	public override void _OnOpen()
	{
		RefreshLayout();
	}

	public override void _OnClose()
	{
	}

	public override void _OnUpdate()
	{
	}

	public override void _OnLateUpdate()
	{
	}

	public void OnViewStarChange(DysonSphere dysonSphere)
	{
		RefreshLayout();
	}

	public void OnSelectionChange()
	{
		RefreshLayout();
	}

	public void RefreshLayout()
	{
		SetInfo();
	}

	public void SetInfo()
	{
		controlPanel.HideAllInfos();
		DysonSphereLayer dysonSphereLayer = controlPanel.selection.viewDysonSphereLayer;
		// Becomes 1 whenever there is a selection; the paint and swarm-orbit filters below read it
		// together with hasSelection.
		int besides = 0;
		// View space 0 shows only the star overview. A viewed layer shows that layer's panels. Any
		// other case switches the control panel pages.
		if (controlPanel.selection.viewSpace == 0)
		{
			overview.gameObject.SetActive(value: true);
			overview._Open();
		}
		else if (controlPanel.selection.viewLayer != null)
		{
			if (controlPanel.selection.hasSelection)
			{
				foreach (DysonNode selectedNode in controlPanel.selection.selectedNodes)
				{
					// Selected nodes on other layers are left out, so the node panel covers only
					// the viewed layer.
					if (selectedNode.layer != dysonSphereLayer)
					{
						continue;
					}
					nodeInfo.nodes.Add(selectedNode);
				}
				if (nodeInfo.nodes.Count > 0)
				{
					nodeInfo.gameObject.SetActive(value: true);
					nodeInfo._Open();
				}
				besides = 1;
				// A frame or shell shared by two selected nodes is added once for each of them.
				foreach (DysonNode selectedNode2 in controlPanel.selection.selectedNodes)
				{
					if (selectedNode2 == null || selectedNode2.layer != dysonSphereLayer)
					{
						continue;
					}
					foreach (DysonFrame frame in selectedNode2.frames)
					{
						// A frame is left out only when it is itself selected and has neither end
						// node.
						if (frame != null && (!controlPanel.selection.selectedFrames.Contains(frame) || !(frame.nodeA == null) || !(frame.nodeB == null)))
						{
							frameInfo.frames.Add(frame);
							// 0 marks this node as the frame's nodeA, and 1 marks it as the other
							// end.
							if (!(frame.nodeA != selectedNode2))
							{
								frameInfo.ShowPointAIndex.Add(0);
							}
							else
							{
								frameInfo.ShowPointAIndex.Add(1);
							}
						}
					}
					foreach (DysonShell shell in selectedNode2.shells)
					{
						// A shell is left out only when it is itself selected and has fewer than 3
						// nodes.
						if (shell != null && (!controlPanel.selection.selectedShells.Contains(shell) || shell.nodes.Count >= 3))
						{
							shellInfo.shells.Add(shell);
						}
					}
				}
				if (frameInfo.frames.Count > 0)
				{
					frameInfo.gameObject.SetActive(value: true);
					frameInfo._Open();
				}
				if (shellInfo.shells.Count > 0)
				{
					shellInfo.gameObject.SetActive(value: true);
					shellInfo._Open();
				}
			}
			if (UIDysonLab.sphereExpansion)
			{
				layerInfo.gameObject.SetActive(value: true);
				layerInfo._Open();
			}
			// A layer with zero orbital angular speed lists no swarm paints or swarm orbits.
			if (dysonSphereLayer.orbitAngularSpeed == 0.0)
			{
				return;
			}
			foreach (DysonLayerPainting paint in controlPanel.selection.viewDysonSphereLayer.paints)
			{
				// Paints on orbit 0 are skipped. With a selection, paints on the view node group's
				// orbit are skipped too.
				if (paint.orbitId != 0 && (!controlPanel.selection.hasSelection || besides != 1 || controlPanel.selection.viewNodeGroup.orbitId != paint.orbitId))
				{
					sphereInfo.swarmPaints.Add(paint);
				}
			}
			foreach (int orbitId in editor.sphere.swarm.orbitIds)
			{
				// Orbit 0, orbits in the editing cache and orbits on another layer are never
				// listed.
				if (orbitId == 0 || UIDysonEditor.editingSwarmOrbitIdCache.Contains(orbitId) || editor.sphere.swarm.GetOrbitLayer(orbitId) != dysonSphereLayer)
				{
					continue;
				}
				if (!controlPanel.selection.hasSelection || besides != 1)
				{
					swarmInfo.orbitIds.Add(orbitId);
					continue;
				}
				List<int> orbitIds = controlPanel.selection.viewNodeGroup.orbitIds;
				// With a selection, orbits the view node group already holds are left out; a null
				// list leaves every orbit in.
				if (orbitIds == null || !orbitIds.Contains(orbitId))
				{
					swarmInfo.orbitIds.Add(orbitId);
				}
			}
			if (sphereInfo.swarmPaints.Count > 0)
			{
				sphereInfo.gameObject.SetActive(value: true);
				sphereInfo._Open();
			}
			if (swarmInfo.orbitIds.Count > 0)
			{
				swarmInfo.gameObject.SetActive(value: true);
				swarmInfo._Open();
			}
		}
		else
		{
			controlPanel.SetPages(new int[1] { 2 }, 2);
		}
	}

	public UIDysonEditor.EInspectorState state;

	public UIDESwarmOrbitInfo swarmOrbit => this.swarmInfo;

	// The right-hand sections are laid out anew.
	public void ClearRightInsp()
	{
		this.RefreshLayout();
	}
}
