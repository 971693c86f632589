// The editor's switches for blueprints and sphere expansion.
public static class UIDysonLab
{
	public static bool enableBlueprint;
	public static bool sphereExpansion;
}
