// The graph of the connection gizmos of the build preview (belt and inserter links); BuildModel holds one.
public class ConnGizmoGraph
{
}
