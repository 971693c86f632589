using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class MechaAppearance : BinaryData
{
	public string displayName { [MethodImpl(MethodImplOptions.NoInlining)] get { throw null; } }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetAppearance()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetHeader()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetPartAppearance()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetBoneAppearance()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetPartColors()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetPartColors(int partId)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NormalizePartColors()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NormalizePartColors(int partId)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyAllEvents()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CalculateProperty(BoneArmorModel[] boneArmorModels, MechaArmorPropertyDesc property)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Import(BinaryReader r)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Export(BinaryWriter w)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool SaveToFile(string filepath)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool LoadFromFile(string filepath)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadHeaderFromFile(string filepath)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public MechaAppearance()
	{
		throw null;
	}

	public string overrideName;
	public string description;
	public byte[] thumbnail;
	public Color32[] mainColors;

	public ulong partHideMask;
	public ulong partCustomMask;

	public Color32[,] partColors;

	public MechaArmor customArmor;

	public const int kColorMaxCount = 8;
}
