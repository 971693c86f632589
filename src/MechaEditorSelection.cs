public class MechaEditorSelection
{
	public EMechaEditNodeClass nodeLevel;
	public int nodeCounts;
}
