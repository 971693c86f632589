using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using VoxelBuilder;

public abstract class UIMechaBoneInspectorBase : ManualBehaviour
{
	[NonSerialized] public UIMechaEditor		mechaEditor;
	[NonSerialized] public UIMechaBoneGroup		boneGroup;
	[NonSerialized] public UIMechaBoneInspector	inspector;
	[NonSerialized] public RectTransform		rectTrans;

	public float			_height;

	[NonSerialized]	public Player				player;
	[NonSerialized]	public Mecha				mecha;
	[NonSerialized]	public MechaArmorModel		mechaArmorModel;
	[NonSerialized]	public MechaAppearance		mechaAppearance;
	[NonSerialized]	public MechaArmor			mechaArmor;
	[NonSerialized]	public MechaEditorSelection	selection;

	[NonSerialized]	public int					boneId = -1;
	[NonSerialized]	public BoneArmor			boneArmorData;
	[NonSerialized] public BoneArmorModel		boneArmorModel;

	public float height
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return _height; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			if (_height == value)
				return;
			_height = value;
			rectTrans.sizeDelta = new Vector2(rectTrans.sizeDelta.x, value);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetStatic()
	{
		boneId = -1;
		boneArmorData = null;
		boneArmorModel = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDynamic(int _boneId)
	{
		boneId = _boneId;
		boneArmorData = mechaArmorModel.armor.bones[boneId];
		boneArmorModel = mechaArmorModel.GetBone(boneId);
	}
}
