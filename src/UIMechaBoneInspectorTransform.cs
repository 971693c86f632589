/*
 * Inspector section for a bone's transform; its lifecycle overrides only call the base, and
 * RefreshTransformInfo reloads the values shown by calling the base class's RefreshAll.
 */
#pragma warning disable
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using static VoxelFilter;

public class UIMechaBoneInspectorTransform : UIMechaBoneInspectorBase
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
	}

	public void RefreshTransformInfo()
	{
		RefreshAll();
	}
}
