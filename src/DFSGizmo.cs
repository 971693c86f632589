/// <summary>
/// The zone bounds of the space unit hash: the outermost band reaches as far as band 0's own bound,
/// the innermost band down to nothing, and each band overlaps its neighbour by a twentieth.
/// </summary>
public static class DFSGizmo
{
	public static double LevelOverlap = 0.05;

	public static double StripHashMaxZone = 1e60;

	public static double StripHashMinZone = 0.0;
}
