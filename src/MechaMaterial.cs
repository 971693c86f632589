using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class MechaMaterial : BinaryData
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetProto(int _protoId)
	{
		throw null;
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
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
	public MechaMaterial()
	{
	}

	public int protoId;

	public Color32[] colors;

	public int itemId;

	public Material material;

	public Material mat
	{
		get
		{
			return this.material;
		}
	}

	// The colours of the material, by index (clear when it has fewer).
	public Color32 GetColor(int index)
	{
		if (this.colors == null || index < 0 || index >= this.colors.Length)
		{
			return new Color32(0, 0, 0, 0);
		}
		return this.colors[index];
	}

	public Color32 color { get { return this.GetColor(0); } }

	public Color32 color1 { get { return this.GetColor(1); } }

	public Color32 color2 { get { return this.GetColor(2); } }

	public Color32 color3 { get { return this.GetColor(3); } }

	public Color32 color4 { get { return this.GetColor(4); } }

	public Color32 color5 { get { return this.GetColor(5); } }

	public Color32 color6 { get { return this.GetColor(6); } }

	public Color32 color7 { get { return this.GetColor(7); } }

	public Color32 color8 { get { return this.GetColor(8); } }
}
