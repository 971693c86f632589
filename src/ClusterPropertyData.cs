/*
 * Holds one record made of a long key and two lists of IDCNT entries, with per-item-id get, set
 * and add calls, an Arrange step, and binary Import_Main and Export_Main calls. As shown, both
 * item getters return 0, hasUsedProperty returns false, and the other methods leave the fields as
 * they are.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

public class ClusterPropertyData
{
	public long seedKey;

	/// <summary>
	/// Entries in this list pair an id with a count, through IDCNT; nothing shown sorts them or
	/// removes duplicates.
	/// </summary>
	public List<IDCNT> totalProduction;

	public List<IDCNT> totalConsumption;

	/// <summary>
	/// Always false as shown, whatever the two lists hold.
	/// </summary>
	public bool hasUsedProperty
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(long _seedKey)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Clear()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetItemProduction(int itemId)
	{
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetItemConsumption(int itemId)
	{
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetItemProduction(int itemId, int count)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetItemConsumption(int itemId, int count)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddItemProduction(int itemId, int count)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddItemConsumption(int itemId, int count)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Arrange()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import_Main(BinaryReader r)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export_Main(BinaryWriter w)
	{
	}
}
