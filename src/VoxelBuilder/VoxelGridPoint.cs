using UnityEngine;

namespace VoxelBuilder
{
	// A control point of a curve or extrude filter's graph (grid units 0..10).
	public class VoxelGridPoint
	{
		public Vector2 point;
		public bool isBase;
		public bool isX;
		public bool isZ;
		public int tier;
	}
}
