/*
 * Holds a mecha's look: a name, a description and a thumbnail, a main colour palette, per-part
 * colour rows, hide and custom masks, and a MechaArmor with the voxel armor. Init allocates the
 * arrays and a fresh armor, and ResetAppearance runs it before clearing the header, part and bone
 * data. Export writes one binary layout that Import reads back in the same order, ending with the
 * armor. The file methods turn failures into false or null, and static helpers convert colours
 * between RGBA and integer HSVA.
 */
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
		this.mainColors = new Color32[MechaAppearance.kColorMaxCount];
		this.partColors = new Color32[MechaParts.kPartCount, MechaAppearance.kColorMaxCount];
		this.customArmor = new MechaArmor();
		this.customArmor.Init();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		throw null;
	}

	/// <summary>
	/// Init must come first: ResetPartAppearance copies mainColors into partColors, and
	/// ResetBoneAppearance calls customArmor.Reset, which needs the arrays and dictionary that Init
	/// creates. Since mainColors is freshly zeroed, every part colour ends up zero as well.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetAppearance()
	{
		this.Init();
		this.ResetHeader();
		this.ResetPartAppearance();
		this.ResetBoneAppearance();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetHeader()
	{
		this.overrideName = "";
		this.description = "";
		this.thumbnail = new byte[0];
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetPartAppearance()
	{
		this.partHideMask = 0UL;
		this.partCustomMask = 0UL;
		this.ResetPartColors();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetBoneAppearance()
	{
		this.customArmor.Reset();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetPartColors()
	{
		for (int i = 0; i < this.partColors.GetLength(0); i++)
		{
			this.ResetPartColors(i);
		}
	}
	/// <summary>
	/// Copies the main palette into one part's row. mainColors must be at least as long as the row;
	/// that holds after Init, where both are 8, but not for a file whose main palette is shorter.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetPartColors(int partId)
	{
		for (int i = 0; i < this.partColors.GetLength(1); i++)
		{
			this.partColors[partId, i] = this.mainColors[i];
		}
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

	/// <summary>
	/// The leading int is a header that Export writes as 0; here it is dropped. The two partColors
	/// dimensions are read as separate ints, rows first, because arguments are evaluated left to
	/// right. The armor is rebuilt as a new MechaArmor, whose Import sets itself up with Init.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Import(BinaryReader r)
	{
		r.ReadInt32();
		this.overrideName = r.ReadString();
		this.description = r.ReadString();
		this.thumbnail = r.ReadBytes(r.ReadInt32());
		this.mainColors = new Color32[r.ReadInt32()];
		for (int i = 0; i < this.mainColors.Length; i++)
		{
			this.mainColors[i] = MechaAppearance.ReadColor(r);
		}
		this.partHideMask = r.ReadUInt64();
		this.partCustomMask = r.ReadUInt64();
		this.partColors = new Color32[r.ReadInt32(), r.ReadInt32()];
		for (int i = 0; i < this.partColors.GetLength(0); i++)
		{
			for (int j = 0; j < this.partColors.GetLength(1); j++)
			{
				this.partColors[i, j] = MechaAppearance.ReadColor(r);
			}
		}
		this.customArmor = new MechaArmor();
		this.customArmor.Import(r);
	}
	/// <summary>
	/// Null names and a null thumbnail are written as empty values, so Import gives back empty
	/// strings and an empty array rather than null. mainColors, partColors and customArmor must not
	/// be null here.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Export(BinaryWriter w)
	{
		w.Write(0);
		w.Write(this.overrideName ?? "");
		w.Write(this.description ?? "");
		byte[] thumb = this.thumbnail ?? new byte[0];
		w.Write(thumb.Length);
		w.Write(thumb);
		w.Write(this.mainColors.Length);
		for (int i = 0; i < this.mainColors.Length; i++)
		{
			MechaAppearance.WriteColor(w, this.mainColors[i]);
		}
		w.Write(this.partHideMask);
		w.Write(this.partCustomMask);
		w.Write(this.partColors.GetLength(0));
		w.Write(this.partColors.GetLength(1));
		for (int i = 0; i < this.partColors.GetLength(0); i++)
		{
			for (int j = 0; j < this.partColors.GetLength(1); j++)
			{
				MechaAppearance.WriteColor(w, this.partColors[i, j]);
			}
		}
		this.customArmor.Export(w);
	}

	/// <summary>
	/// Writes four bytes in r, g, b, a order; ReadColor takes them back in the same order, since
	/// its arguments are evaluated left to right.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteColor(BinaryWriter w, Color32 c)
	{
		w.Write(c.r);
		w.Write(c.g);
		w.Write(c.b);
		w.Write(c.a);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Color32 ReadColor(BinaryReader r)
	{
		return new Color32(r.ReadByte(), r.ReadByte(), r.ReadByte(), r.ReadByte());
	}
	/// <summary>
	/// Only IOException becomes false; errors such as UnauthorizedAccessException, which is not an
	/// IOException, still propagate.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool SaveToFile(string filepath)
	{
		try
		{
			File.WriteAllBytes(filepath, this.ToByte());
			return true;
		}
		catch (IOException)
		{
			return false;
		}
	}
	/// <summary>
	/// Returns false for a missing file or for one that ends early, which shows as
	/// EndOfStreamException; other exceptions propagate.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool LoadFromFile(string filepath)
	{
		if (!File.Exists(filepath))
		{
			return false;
		}
		try
		{
			this.FromByte(File.ReadAllBytes(filepath));
			return true;
		}
		catch (EndOfStreamException)
		{
			return false;
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadHeaderFromFile(string filepath)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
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

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static MechaAppearance LoadFrom(string filepath)
	{
		MechaAppearance appearance = new MechaAppearance();
		if (!appearance.LoadFromFile(filepath))
		{
			return null;
		}
		return appearance;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool SaveTo(string filepath)
	{
		return this.SaveToFile(filepath);
	}

	/// <summary>
	/// h is in degrees from 0 to 360, and s, v and a are percentages; each is scaled to the 0 to 1
	/// range Unity uses. For (120, 100, 100, 50) the result is pure green at alpha 0.5.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Color HSVA2RGBA(IntVector4 hsva)
	{
		Color color = Color.HSVToRGB(hsva.h / 360f, hsva.s / 100f, hsva.v / 100f);
		color.a = hsva.a / 100f;
		return color;
	}

	/// <summary>
	/// Inverse of HSVA2RGBA: the components are rounded and clamped to 0 to 360 and 0 to 100. Pure
	/// red at alpha 0.5 gives (0, 100, 100, 50).
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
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
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool LoadFromFile(string filepath, ref MechaAppearance apr)
	{
		if (apr == null)
		{
			apr = new MechaAppearance();
		}
		return apr.LoadFromFile(filepath);
	}

	// Whether the appearance holds its colours and armor.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool Valid()
	{
		return this.mainColors != null && this.partColors != null && this.customArmor != null;
	}

	// A bone asset of this appearance, holding the bones of it that are in use.
	[MethodImpl(MethodImplOptions.NoInlining)]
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
	[MethodImpl(MethodImplOptions.NoInlining)]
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
