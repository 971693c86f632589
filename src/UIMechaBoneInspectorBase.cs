/*
 * Base class for the sub-panels of a bone inspector row. On creation each panel finds its group,
 * row and editor in the parent hierarchy and caches the player, mecha, armor model, appearance,
 * armor and selection from the editor. OpenPanel creates the panel, binds it to a bone (or to none
 * for ids below 0) and only then opens it, so open hooks in subclasses can read boneArmorModel.
 * The class also forwards socket-flag reads to the rows' shared dictionary and offers key-state
 * helpers and grid snapping for the graph panels.
 */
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

	/// <summary>
	/// -1 while unbound. SetDynamic and SetStatic keep this id, boneArmorData and boneArmorModel
	/// consistent with each other.
	/// </summary>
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
			// Unlike the row's height setter, this changes only the panel's own rect and does not
			// resize the group.
			rectTrans.sizeDelta = new Vector2(rectTrans.sizeDelta.x, value);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetStatic()
	{
		// Unbinds the panel: the id goes back to -1 and both bone references are cleared.
		boneId = -1;
		boneArmorData = null;
		boneArmorModel = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDynamic(int _boneId)
	{
		boneId = _boneId;
		// Depends on mechaArmorModel, which _OnCreate caches, so a panel must be created before it
		// is bound.
		boneArmorData = mechaArmorModel.armor.bones[boneId];
		boneArmorModel = mechaArmorModel.GetBone(boneId);
	}

	public const int SOCKET_PHOTON_LOCKED = UIMechaBoneInspector.SOCKET_PHOTON_LOCKED;

	[NonSerialized] public bool interactable = true;

	public UIMechaBoneInspector boneInspector { get { return inspector; } }

	/// <summary>
	/// Relies on Unity's overloaded equality, which treats a destroyed object as null.
	/// </summary>
	public bool isDestroyed { get { return this == null; } }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetBoneState(int _boneId, int flag)
	{
		return UIMechaBoneInspector.GetBoneState(_boneId, flag);
	}

	// Opens the panel on the bone (a bone id below 0: on no bone).
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OpenPanel(int _boneId)
	{
		// Create, then bind, then open. Open hooks such as the filter panels' read boneArmorModel,
		// so the binding must come first.
		_Create();
		if (_boneId >= 0)
			SetDynamic(_boneId);
		else
			SetStatic();
		_Open();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClosePanel()
	{
		_Close();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void RefreshAll()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowPanel(UIMechaBoneInspectorBase panel, bool show)
	{
		// The target panel is bound to this panel's boneId, not to a separate id.
		if (show)
			panel.OpenPanel(boneId);
		else
			panel.ClosePanel();
	}

	// The graphs' (curve and extrude) keys, grid snap, release and point info.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetLShiftKey() { return Input.GetKey(KeyCode.LeftShift); }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetRShiftKey() { return Input.GetKey(KeyCode.RightShift); }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetLControlKey() { return Input.GetKey(KeyCode.LeftControl); }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetLAltKey() { return Input.GetKey(KeyCode.LeftAlt); }
	/// <summary>
	/// Delete and the letter keys use GetKeyDown, which is true only in the frame the key goes
	/// down. The shift, control and alt helpers report a key that is being held.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetDelKey() { return Input.GetKeyDown(KeyCode.Delete); }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetLKey() { return Input.GetKeyDown(KeyCode.L); }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetRKey() { return Input.GetKeyDown(KeyCode.R); }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetUKey() { return Input.GetKeyDown(KeyCode.U); }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetDKey() { return Input.GetKeyDown(KeyCode.D); }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetCKey() { return Input.GetKeyDown(KeyCode.C); }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		_Free();
	}

	// Snaps a move to the grid's tenth.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Vector2 GridVectorAlignment(Vector2 d)
	{
		// Each axis is rounded to the nearest tenth: (0.34, -0.26) becomes (0.3, -0.3).
		return new Vector2(Mathf.Round(d.x * 10f) / 10f, Mathf.Round(d.y * 10f) / 10f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void refreshPointInfo()
	{
	}

	// A panel of a bone inspector takes the editor, the mecha and its model, and the editor's appearance and selection.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnCreate()
	{
		// Subclasses call this first and then resolve rectTrans, boneGroup and mechaEditor again
		// for themselves.
		base._OnCreate();
		rectTrans		= transform as RectTransform;
		boneGroup		= GetComponentInParent<UIMechaBoneGroup>();
		inspector		= GetComponentInParent<UIMechaBoneInspector>();
		mechaEditor		= boneGroup.mechaEditor;
		player			= mechaEditor.player;
		mecha			= mechaEditor.mecha;
		mechaArmorModel	= mecha.mechaModel;
		mechaAppearance	= mechaEditor.mechaAppearance;
		mechaArmor		= mechaEditor.mechaArmor;
		selection		= mechaEditor.selection;
	}
}
