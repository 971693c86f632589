// Draws the connection gizmo graph of the build preview; BuildModel holds one.
public class ConnGizmoRenderer
{
}
