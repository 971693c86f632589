/// <summary>
/// A base filter with a name and a shared table of prototypes by kind.
/// </summary>
public class VoxelFilter {
	public enum PointState
	{
		None,
		Select
	}

	public static class FilterProto
	{
		public enum Proto
		{
			Curve,
			Fan,
			Extrude
		}

		public static VoxelFilter Instance(VoxelFilter proto)
		{
			// MemberwiseClone is shallow: the copy shares reference fields, such as lists, with
			// its prototype.
			return (VoxelFilter)proto.MemberwiseClone();
		}
	}

	public static System.Collections.Generic.Dictionary<VoxelFilter.FilterProto.Proto, VoxelFilter> protoDictionary = new System.Collections.Generic.Dictionary<VoxelFilter.FilterProto.Proto, VoxelFilter>();

	public string name;
}
