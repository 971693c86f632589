/*
 * Stores an animation record's id and entityId; Export and Import write and read the two ints in
 * the same order, so they must change together, and SetEmpty zeroes both.
 */
using System.IO;
using System.Runtime.CompilerServices;

public struct AnimComponent
{
	public int id;

	public int entityId;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(this.id);
		w.Write(this.entityId);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		this.id = r.ReadInt32();
		this.entityId = r.ReadInt32();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetEmpty()
	{
		this.id = 0;
		this.entityId = 0;
	}
}
