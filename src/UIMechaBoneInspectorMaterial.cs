/*
 * Inspector section for a bone's material. Each frame it applies the editor's selected material
 * index to channel 0 of the bone's armor data. It does so only when armor data exists, the index
 * is not negative and channel 0 differs, so SetMaterialChannel runs once per change rather than
 * every frame.
 */
#pragma warning disable
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using static UnityEngine.Mathf;
using static UnityEngine.RectTransformUtility;
using static UnityEngine.Application;
using static VoxelFilter;

public class UIMechaBoneInspectorMaterial : UIMechaBoneInspectorBase
{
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

	public override void _OnOpen()
	{
        base._OnOpen();
    }

	public override void _OnClose()
	{
		base._OnClose();
	}

	public override void _OnUpdate()
	{
		base._OnUpdate();
		// The material picked in the editor (its toolbox's material buttons) goes to the bone's first channel.
		if (boneArmorData != null && mechaEditor.selectedMaterialIndex >= 0 && boneArmorData.matIds[0] != mechaEditor.selectedMaterialIndex)
			boneArmorData.SetMaterialChannel(0, mechaEditor.selectedMaterialIndex);
	}

}
