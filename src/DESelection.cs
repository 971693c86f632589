/*
 * Tracks what the Dyson sphere editor is looking at and what it has picked: the star and sphere in
 * view, plus lists of selected nodes, frames and shells. A click on a node, frame or shell toggles
 * it through the Is/Add/Remove methods of its kind. An addition always raises onSelectionChange
 * through NotifySelectionChange, while a removal raises it only when the caller asks. A new star
 * raises onViewStarChange instead. The component lists exist only after Init has run, so Init must
 * come before any click, query or clear that touches them.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DESelection
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init()
	{
		// Assigns fresh empty lists; calling Init again replaces them and drops any selection
		// without raising a notification.
		this._selectedLayers = new List<DysonSphereLayer>();
		this._selectedSwarmOrbitIds = new List<int>();
		this.selectedNodes = new List<DysonNode>();
		this.selectedFrames = new List<DysonFrame>();
		this.selectedShells = new List<DysonShell>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifySelectionChange()
	{
		// The null check lets the class run with no subscriber, and one call reaches every handler
		// combined into the delegate.
		if (this.onSelectionChange != null)
		{
			this.onSelectionChange();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyDysonShpereChange()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetViewStar(StarData starData)
	{
		this.viewStar = starData;
		// A null star leaves both viewStar and viewDysonSphere null.
		this.viewDysonSphere = starData != null ? starData.dysonSphere : null;
		// Both fields are set before the callback fires, so a handler reading viewDysonSphere sees
		// the sphere of the new star; the selections are not cleared here.
		if (this.onViewStarChange != null)
		{
			this.onViewStarChange();
		}
	}

	public DysonSphere viewDysonSphere;

	public StarData viewStar;

	public int layerSelection;

	public int swarmOrbitSelection;

	public List<DysonSphereLayer> _selectedLayers;

	public List<DysonSphereLayer> selectedLayers => null;

	public DysonSphereLayer singleSelectedLayer => null;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnLayerButtonClick(int id)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsLayerSelected(int id)
	{
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddLayerSelection(int id, bool notify = true)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveLayerSelection(int id, bool notify = false)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearLayerSelection(bool notify = false)
	{
	}

	public List<int> _selectedSwarmOrbitIds;

	public List<int> selectedSwarmOrbitIds => null;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSwarmOrbitButtonClick(int id)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsSwarmOrbitSelected(int id)
	{
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddSwarmOrbitSelection(int id)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveSwarmOrbitSelection(int id, bool notify = false)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearSwarmOrbitSelection(bool notify = false)
	{
	}

	public bool hasComponentSelection => false;

	/// <summary>
	/// When nodes are added through AddNodeSelection, each node appears at most once, because that
	/// method checks Contains first.
	/// </summary>
	public List<DysonNode> selectedNodes;

	public List<DysonFrame> selectedFrames;

	public List<DysonShell> selectedShells;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnNodeClick(DysonNode node)
	{
		// A selected node is removed with notify set, so deselecting reaches onSelectionChange
		// too; otherwise the node is added, and AddNodeSelection notifies by itself.
		if (this.IsNodeSelected(node))
		{
			this.RemoveNodeSelection(node, true);
		}
		else
		{
			this.AddNodeSelection(node);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SelectAllNode()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsNodeSelected(DysonNode node)
	{
		return this.selectedNodes.Contains(node);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddNodeSelection(DysonNode node)
	{
		// A duplicate is ignored and raises no notification; Contains is a linear search over the
		// list.
		if (!this.selectedNodes.Contains(node))
		{
			this.selectedNodes.Add(node);
			this.NotifySelectionChange();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveNodeSelection(DysonNode node, bool notify = false)
	{
		// List.Remove returns false when the node was absent, so a no-op raises nothing; with the
		// default notify of false, notifying is left to the caller.
		if (this.selectedNodes.Remove(node) && notify)
		{
			this.NotifySelectionChange();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearNodeSelection(bool notify = false)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearNodeSelectionOnLayer(int layerId)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnFrameClick(DysonFrame frame)
	{
		// Same toggle as OnNodeClick, applied to frames.
		if (this.IsFrameSelected(frame))
		{
			this.RemoveFrameSelection(frame, true);
		}
		else
		{
			this.AddFrameSelection(frame);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SelectAllFrame()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsFrameSelected(DysonFrame frame)
	{
		return this.selectedFrames.Contains(frame);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddFrameSelection(DysonFrame frame)
	{
		// As with nodes, a frame already in the list is neither added again nor notified.
		if (!this.selectedFrames.Contains(frame))
		{
			this.selectedFrames.Add(frame);
			this.NotifySelectionChange();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveFrameSelection(DysonFrame frame, bool notify = false)
	{
		if (this.selectedFrames.Remove(frame) && notify)
		{
			this.NotifySelectionChange();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearFrameSelection(bool notify = false)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearFrameSelectionOnLayer(int layerId)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnShellClick(DysonShell shell)
	{
		// Same toggle as OnNodeClick, applied to shells.
		if (this.IsShellSelected(shell))
		{
			this.RemoveShellSelection(shell, true);
		}
		else
		{
			this.AddShellSelection(shell);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SelectAllShell()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsShellSelected(DysonShell shell)
	{
		return this.selectedShells.Contains(shell);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddShellSelection(DysonShell shell)
	{
		if (!this.selectedShells.Contains(shell))
		{
			this.selectedShells.Add(shell);
			this.NotifySelectionChange();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveShellSelection(DysonShell shell, bool notify = false)
	{
		if (this.selectedShells.Remove(shell) && notify)
		{
			this.NotifySelectionChange();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearShellSelection(bool notify = false)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearShellSelectionOnLayer(int layerId)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SyncLayerSelection()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearComponentSelection()
	{
		// All three lists are emptied and exactly one notification is raised, even when they were
		// already empty.
		this.selectedNodes.Clear();
		this.selectedFrames.Clear();
		this.selectedShells.Clear();
		this.NotifySelectionChange();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearAllSelection()
	{
		// Only the component lists are cleared; viewStar, the view fields and the layer and orbit
		// lists keep their values.
		this.ClearComponentSelection();
	}

	public Action onViewStarChange;

	public Action onSelectionChange;

	// The star's sphere, and the layer, orbit, part and prototypes the editor looks at.
	public DysonSphere sphere => this.viewDysonSphere;
	public StarData viewStarData => this.viewStar;
	public DysonSphereLayer viewLayer;
	/// <summary>
	/// Reads viewLayer, so assigning viewLayer is what changes this value.
	/// </summary>
	public DysonSphereLayer viewDysonSphereLayer => this.viewLayer;
	public DysonSphereLayer startLayer;
	public int viewSpace;
	public int orbitId;
	public int[] protoId = new int[] { 0, 0 };
	public object hoveredModel;
	public object viewModel;
	public object viewTarget;
	public object viewTargetModel;
	public DysonShell focusShell;
	public DESelection.NodeGroup viewNodeGroup = new DESelection.NodeGroup();
	/// <summary>
	/// True when at least one node, frame or shell is picked; for example 0 nodes, 2 frames and 0
	/// shells gives 2 &gt; 0, which is true. Layer and orbit picks are not counted.
	/// </summary>
	public bool hasSelection => this.selectedNodes.Count + this.selectedFrames.Count + this.selectedShells.Count > 0;

	// The sail swarm of the sphere in view (none without a sphere).
	[MethodImpl(MethodImplOptions.NoInlining)]
	public DysonSwarm GetSolarSail()
	{
		return this.viewDysonSphere != null ? this.viewDysonSphere.swarm : null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetSelection()
	{
		// Same effect as ClearComponentSelection: three clears followed by a single notification.
		this.selectedNodes.Clear();
		this.selectedFrames.Clear();
		this.selectedShells.Clear();
		this.NotifySelectionChange();
	}

	public class NodeGroup
	{
		public int orbitId;
		public List<int> orbitIds = new List<int>();
	}
}
