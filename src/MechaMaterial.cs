/*
 * One armor material slot: a proto id, an item id, an optional colour list and a Unity Material,
 * with a binary layout in which a colour count of -1 means there is no list.
 */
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
		this.protoId = _protoId;
	}


	/// <summary>
	/// Afterwards mat is null and every GetColor call returns the clear colour.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		this.colors = null;
		this.material = null;
	}


	/// <summary>
	/// A count of -1 gives null colours and skips the loop, so null survives a round trip, while 0
	/// gives an empty array. Each colour is four bytes in r, g, b, a order.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Import(BinaryReader r)
	{
		r.ReadInt32();
		this.protoId = r.ReadInt32();
		this.itemId = r.ReadInt32();
		int count = r.ReadInt32();
		this.colors = (count < 0) ? null : new Color32[count];
		for (int i = 0; i < count; i++)
		{
			this.colors[i] = new Color32(r.ReadByte(), r.ReadByte(), r.ReadByte(), r.ReadByte());
		}
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Export(BinaryWriter w)
	{
		w.Write(0);
		w.Write(this.protoId);
		w.Write(this.itemId);
		w.Write((this.colors == null) ? -1 : this.colors.Length);
		for (int i = 0; this.colors != null && i < this.colors.Length; i++)
		{
			w.Write(this.colors[i].r);
			w.Write(this.colors[i].g);
			w.Write(this.colors[i].b);
			w.Write(this.colors[i].a);
		}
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
	[MethodImpl(MethodImplOptions.NoInlining)]
	public Color32 GetColor(int index)
	{
		if (this.colors == null || index < 0 || index >= this.colors.Length)
		{
			return new Color32(0, 0, 0, 0);
		}
		return this.colors[index];
	}

	/// <summary>
	/// color reads index 0 and each colorN reads index N, so color8 is clear unless there are at
	/// least nine colours.
	/// </summary>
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
