/*
 * Runs the filter list of the bone inspector: it builds one button per filter of the current bone
 * and routes clicks to select, add or remove filters. It also holds the curve, fan and extrude
 * sub-panels, which start hidden on open. Adding and removing are sent as MechaForge commands,
 * after which this panel closes. DoRemoveFilter and OnFilterProtoClick edit the filter lists of
 * the data controller's bones and rebuild the shape. The remove button copies selectedFilter into
 * delFilter, and both the confirm callback and DoRemoveFilter then act on delFilter.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using static UnityEngine.Mathf;
using static UnityEngine.RectTransformUtility;
using static UnityEngine.Application;
using static VoxelFilter;

public class UIMechaBoneInspectorFilter : UIMechaBoneInspectorBase
{
	[SerializeField]
	public Text titleText;

	[SerializeField]
	public UIButton addButton;

	[SerializeField]
	public UIButton removeButton;

	[SerializeField]
	public UIMechaBoneFilterButton filterButtonPrefab;
	public UIMechaBoneFilterButton[] filterButtons;

	public GameObject filterProtoGroup;
	public UIButton[] filterProtoButtons;


	[SerializeField]
	public UIMechaBoneInspectorCurveFilter curvePanel;

	[SerializeField]
	public UIMechaBoneInspectorFanFilter fanPanel;

	[SerializeField]
	public UIMechaBoneInspectorExtrudeFilter extrudePanel;


	/// <summary>
	/// Filter that the remove button acts on; on open it is cleared for a VoxelBody bone.
	/// </summary>
	public VoxelFilter selectedFilter;

	/// <summary>
	/// Filter waiting to be removed; it is set when remove is pressed and read later by the confirm
	/// callback and DoRemoveFilter.
	/// </summary>
	public VoxelFilter delFilter;

	public override void _OnCreate()
	{
        base._OnCreate();
    }

	public override void _OnDestroy()
	{
		base._OnDestroy();
	}

	public override bool _OnInit()
	{
		return base._OnInit();
	}

	public override void _OnFree()
	{
		base._OnFree();
	}


	public override void _OnRegEvent()
	{
		// Every handler added here is removed in _OnUnregEvent, so reopening doesn't attach a
		// handler twice.
		addButton.onClick += OnAddButtonClick;
        removeButton.onClick += OnRemoveButtonClick;
		for(int i = 0; i < filterProtoButtons.Length; i++)
			filterProtoButtons[i].onClick += OnFilterProtoClick;

		base._OnRegEvent();
	}

	public override void _OnUnregEvent()
    {
        addButton.onClick -= OnAddButtonClick;
        removeButton.onClick -= OnRemoveButtonClick;
		for (int i = 0; i < filterProtoButtons.Length; i++)
			filterProtoButtons[i].onClick -= OnFilterProtoClick;

		base._OnUnregEvent();
	}

	public override void _OnOpen()
	{
        base._OnOpen();

        RefreshFilterButtonsFull();

		ShowPanel(curvePanel, false);
		ShowPanel(fanPanel, false);
		ShowPanel(extrudePanel, false);

        // For a VoxelBody nothing is selected after opening, so removal stays disabled.
        if (boneInspector.bone is VoxelBody)
		{
			selectedFilter = null;
			removeButton.button.interactable = false;
		}
	}

	public override void _OnClose()
	{
		base._OnClose();
	}

	public override void _OnUpdate()
	{
		base._OnUpdate();
	}

	public override void _OnLateUpdate()
    {
		base._OnLateUpdate();
	}

	public void RefreshFilterButtonsFull()
	{
		MechaBoneData data = boneInspector.dataController.mechaBone;
		if (data == null) return;

		// The old buttons lose their click handlers before the array is replaced; they are not
		// destroyed here.
		if (filterButtons != null)
			foreach (var filter in filterButtons)
				filter.RemoveClick();

		// A VoxelBody gets a button for every filter, any other bone one fewer, and button i shows
		// filter i + data.offset; with 4 filters and offset 1 on a non-VoxelBody, 3 buttons show
		// filters 1 to 3.
		if (data is VoxelBody)
			filterButtons = new UIMechaBoneFilterButton[data.filters.Count];
		else
			filterButtons = new UIMechaBoneFilterButton[data.filters.Count - 1];

		for (int i = 0; i < filterButtons.Length; i++)
		{
			var newbtn = Instantiate(filterButtonPrefab);
			newbtn.transform.SetParent(transform);
			// Each new button becomes this panel's first child, so later buttons come before
			// earlier ones in the hierarchy.
			newbtn.transform.SetSiblingIndex(0);

			// A copy of i is captured because the lambda would otherwise see the shared loop
			// variable's final value.
			int btnIndex = i;
			newbtn.button.onClick.RemoveAllListeners();
			newbtn.button.onClick.AddListener(() => OnFilterButtonClick(btnIndex));
			newbtn.filter = data.filters[i + data.offset];
			newbtn.index = i;
			newbtn.parent = this;

			newbtn.button.enabled = true;
			newbtn.SetPosition(i);
			newbtn.gameObject.SetActive(true);
			filterButtons[i] = (newbtn);
		}

    }

	public void OnAddButtonClick(int obj)
    {
		MechaForge.forger.ApplyCommand(new MechaCommand(MechaCommandSender.BoneInspectorFilter, MechaCommandType.FilterProtoSelect, null));
		Close();
	}
	public void OnRemoveButtonClick(int obj)
    {
		// remove filter
		var data = boneInspector.dataController.mechaBone;
		// The selection is copied before the box opens, and the Yes callback checks again that the
		// bone still holds it before sending FilterRemove.
		delFilter = selectedFilter;
		var msg_box = UIMessageBox.Show("Confirm".Translate(), "确认删除模块 " + delFilter.name + "?",
			"No".Translate(), "Yes".Translate(), 2, () => { },
			() =>
			{
				if (data.filters.Contains(delFilter))
				{
					MechaForge.forger.ApplyCommand(new MechaCommand(MechaCommandSender.BoneInspectorFilter, MechaCommandType.FilterRemove, new LogCommand.LogFilterRemove(data, delFilter)));
					Close();
				}
			}
		);
	}
	public void DoRemoveFilter()
	{
		var draggers = boneInspector.dataController.draggers;

		var data = draggers[0].mechaBone;
		// A filterIndex of -1 means none is set, so the bone's selected index is used.
		var index = boneInspector.filterIndex == -1 ? data.selected : boneInspector.filterIndex;

		if (data.filters.Contains(delFilter))
		{
			data.filters.Remove(delFilter);
			boneInspector.dataController.RebuildShape(boneInspector.filterIndex == -1);
		}

		// The index is kept while still in range and otherwise moved back one: removing the last
		// of 3 filters at index 2 leaves 2 filters and index 1. An empty list gives -1.
		if (data.filters.Count >= 1)
		{
			if (index < data.filters.Count)
				boneInspector.filterIndex = index;
			else
				boneInspector.filterIndex = index - 1;
		}
		else
			boneInspector.filterIndex = -1;
	}
	public void OnFilterButtonClick(int index)
	{
		var block = boneInspector.dataController.mechaBlock;
		var bone = boneInspector.dataController.mechaBone;

		// Only a SplittableBlock whose bone id is 0, or any SymmetricalBlock, acts on the click;
		// selection uses the button index, not index + offset.
		if (block is SplittableBlock spBlock && bone.id == 0)
		{
			var filter = spBlock.GetFilter(index + bone.offset);
			boneInspector.SelectFilter(index);
		}
		else if (block is SymmetricalBlock syBlock)
		{
			var filter = syBlock.GetFilter(index + bone.offset);
			boneInspector.SelectFilter(index);
		}

	}

	public void OnFilterProtoClick(int obj)
	{
		var draggers = boneInspector.dataController.draggers;
		// Proto buttons send values starting at 1, so obj 1 maps to proto value 0.
		var newFilter = VoxelFilter.FilterProto.Instance(VoxelFilter.protoDictionary[(VoxelFilter.FilterProto.Proto)(obj - 1)]);

		if (draggers.Length == 1)
		{
			draggers[0].mechaBone.filters.Add(newFilter);
			// The selection is counted past the offset: with 5 filters and offset 1, the new
			// filter at list position 4 is selected as 3.
			boneInspector.SelectFilter(draggers[0].mechaBone.filters.Count - 1 - draggers[0].mechaBone.offset);
			boneInspector.dataController.RebuildShape();
			boneInspector.filterBtnGroup.UpdateChildButtons();
			boneInspector.filterBtnGroup.ScrollChildButtons(0);
		}
		else
		{
			for (int i = 0; i < draggers.Length; i++)
			{
				// Each dragger gets its own new filter instance on a cloned dragger, which
				// ModifyDragger stores back, so no two draggers share one filter object.
				var dataClone = VoxelFilter.FilterProto.Instance(VoxelFilter.protoDictionary[(VoxelFilter.FilterProto.Proto)(obj - 1)]);
				var dragClone = DraggerData.Instance(draggers[i]);
				dragClone.mechaBone.filters.Add(dataClone);
				boneInspector.dataController.ModifyDragger(i, dragClone);
			}
			boneInspector.SelectFilter(0);
			boneInspector.dataController.RebuildShape();
			boneInspector.filterBtnGroup.UpdateChildButtons();
			boneInspector.filterBtnGroup.ScrollChildButtons(0);
		}
	}
}
