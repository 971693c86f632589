using System;

namespace VoxelBuilder
{
	// The photon-boost buffs; the filter panels follow their active change.
	public static class GGR
	{
		public static class BuffEvent
		{
			public static event Action IsPBActiveChange;
		}
	}
}
