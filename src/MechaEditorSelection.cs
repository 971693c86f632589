/// <summary>
/// The plain state of an editor selection: node level, counts, filter-change flag and points.
/// </summary>
public class MechaEditorSelection
{
	public EMechaEditNodeClass nodeLevel;
	public int nodeCounts;
	public bool hasFilterChange;
	public int[] selectPoints;
}
