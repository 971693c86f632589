// The editor's switches for blueprints and sphere expansion.
public static class UIDysonLab
{
	public static bool enableBlueprint;
	// The inspector shows the info of the layer in view beside the selection's (nothing in the game turns it off).
	public static bool sphereExpansion = true;
}
