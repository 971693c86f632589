/*
 * Sums armor statistics over a set of bones, skipping null bones, bones without voxels, and hidden
 * bones unless includeHidden is set.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class MechaArmorPropertyDesc
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static MechaArmorPropertyDesc Calculate(Dictionary<int, BoneArmor> nodes, bool includeHidden)
	{
		MechaArmorPropertyDesc property = new MechaArmorPropertyDesc();
		if (nodes == null)
		{
			return property;
		}
		foreach (BoneArmor bone in nodes.Values)
		{
			if (bone == null || bone.voxels == null || (bone.hide && !includeHidden))
			{
				continue;
			}
			// Counts nonzero bytes, not cells, so a cell with both shape and style nonzero adds 2
			// to durability and to weight.
			int voxelCount = 0;
			for (int i = 0; i < bone.voxels.Length; i++)
			{
				if (bone.voxels[i] != 0)
				{
					voxelCount++;
				}
			}
			property.durability += voxelCount;
			property.weight += voxelCount;
		}
		return property;
	}

	public ItemBundle costItems;
	public double durability;
	public double weight;
	public double consumption;
}
