using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class MechaAppearance : BinaryData
{
	public string displayName { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.overrideName ?? ""; } }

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

	public void NewDefault()
	{
		this.ResetAppearance();
	}

	public MechaArmor mechaArmorInit
	{
		get
		{
			return this.customArmor;
		}
	}

	public static MechaAppearance LoadFrom(string filepath)
	{
		MechaAppearance appearance = new MechaAppearance();
		if (!appearance.LoadFromFile(filepath))
		{
			return null;
		}
		return appearance;
	}

	public bool SaveTo(string filepath)
	{
		return this.SaveToFile(filepath);
	}

	public static Color HSVA2RGBA(IntVector4 hsva)
	{
		Color color = Color.HSVToRGB(hsva.h / 360f, hsva.s / 100f, hsva.v / 100f);
		color.a = hsva.a / 100f;
		return color;
	}

	public static IntVector4 RGBA2HSVA(Color color)
	{
		float h;
		float s;
		float v;
		Color.RGBToHSV(color, out h, out s, out v);
		IntVector4 hsva = default(IntVector4);
		hsva.SetVector4(Mathf.Clamp(Mathf.RoundToInt(h * 360f), 0, 360), Mathf.Clamp(Mathf.RoundToInt(s * 100f), 0, 100), Mathf.Clamp(Mathf.RoundToInt(v * 100f), 0, 100), Mathf.Clamp(Mathf.RoundToInt(color.a * 100f), 0, 100));
		return hsva;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public MechaAppearance()
	{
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

	// The bones of the head, waist and tail, and of the engines (none when the mecha has no body group).
	public MechaBoneData head = new MechaBoneData();
	public MechaBoneData waist = new MechaBoneData();
	public MechaBoneData tail = new MechaBoneData();
	public MechaBoneData[] engines;

	// Loads the file into apr (made when there is none); false when it could not be read.
	public static bool LoadFromFile(string filepath, ref MechaAppearance apr)
	{
		if (apr == null)
		{
			apr = new MechaAppearance();
		}
		return apr.LoadFromFile(filepath);
	}

	// Whether the appearance holds its colours and armor.
	public bool Valid()
	{
		return this.mainColors != null && this.partColors != null && this.customArmor != null;
	}

	// A bone asset of this appearance, holding the bones of it that are in use.
	public MechaBoneAsset GetNewMechaAsset()
	{
		MechaBoneAsset asset = new MechaBoneAsset(this);
		if (this.head != null && this.head.isValid)
		{
			asset.bones.Add(this.head);
		}
		if (this.waist != null && this.waist.isValid)
		{
			asset.bones.Add(this.waist);
		}
		if (this.tail != null && this.tail.isValid)
		{
			asset.bones.Add(this.tail);
		}
		if (this.engines != null)
		{
			for (int i = 0; i < this.engines.Length; i++)
			{
				if (this.engines[i] != null && this.engines[i].isValid)
				{
					asset.bones.Add(this.engines[i]);
				}
			}
		}
		return asset;
	}

	// Takes the names, colours and part masks of the other appearance.
	public void copyFrom_withColor(MechaAppearance other)
	{
		if (other == null)
		{
			return;
		}
		this.overrideName = other.overrideName;
		this.description = other.description;
		this.mainColors = (other.mainColors != null) ? (Color32[])other.mainColors.Clone() : null;
		this.partColors = (other.partColors != null) ? (Color32[,])other.partColors.Clone() : null;
		this.partHideMask = other.partHideMask;
		this.partCustomMask = other.partCustomMask;
	}
}
