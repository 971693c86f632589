/*
 * Holds one blueprint area's index, parent index, anchor, segment count, anchor offset and size as
 * eight ints. They are read and written in the same fixed order, 32 bytes in all.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public class BlueprintArea
{
	public int index;

	public int parentIndex;

	public int tropicAnchor;

	public int areaSegments;

	public int anchorLocalOffsetX;

	public int anchorLocalOffsetY;

	public int width;

	public int height;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		// The field order must match Export exactly, since the stream carries no tags.
		index = r.ReadInt32();
		parentIndex = r.ReadInt32();
		tropicAnchor = r.ReadInt32();
		areaSegments = r.ReadInt32();
		anchorLocalOffsetX = r.ReadInt32();
		anchorLocalOffsetY = r.ReadInt32();
		width = r.ReadInt32();
		height = r.ReadInt32();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(index);
		w.Write(parentIndex);
		w.Write(tropicAnchor);
		w.Write(areaSegments);
		w.Write(anchorLocalOffsetX);
		w.Write(anchorLocalOffsetY);
		w.Write(width);
		w.Write(height);
	}
}
