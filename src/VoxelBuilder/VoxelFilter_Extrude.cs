/*
 * An extrude filter that keeps its control points in an ordered list.
 */
using System.Collections.Generic;

namespace VoxelBuilder
{
	public class VoxelFilter_Extrude : VoxelFilter
	{
		public List<VoxelGridPoint> ctrlData = new List<VoxelGridPoint>();

		public void ResetDisplayPoints(int mode)
		{
		}

		public void ClearCache()
		{
		}

		public void ResetMainBody()
		{
		}

		public void Remove(int index)
		{
			// Later points shift down one; an index outside the list throws.
			this.ctrlData.RemoveAt(index);
		}
	}
}
