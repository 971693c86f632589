// Indices into the editor's prototype choice: the node of a geodesic frame and of an Euler frame.
public static class Upgrade
{
	public const int ArchNode = 0;
	public const int EulerEdge = 1;
}
