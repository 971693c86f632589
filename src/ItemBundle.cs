using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class ItemBundle
{
	public Dictionary<int, int> items;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Clear()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CopyTo(ItemBundle other)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Alter(int itemId, int add_or_sub)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetCount(int itemId)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool HasNegative()
	{
		throw null;
	}
}
