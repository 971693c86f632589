// The layout of the belt paths.
public static class PathManager
{
	// A run of belts of a path: the index of its first belt in the path and how it joins the path.
	public struct BeltSegment
	{
		public int beltIndex;

		public EBeltDir dir;
	}
}
