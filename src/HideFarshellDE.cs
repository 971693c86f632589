// Whether the shells on the far side of the star are drawn in the editor.
public static class HideFarshellDE
{
	public static bool forcePlaintVisible;

	// The editor's far-side setting is taken over.
	public static void UpdateForcePlaintVisible()
	{
		UIDysonEditor editor = UIRoot.instance.uiGame.dysonEditor;
		HideFarshellDE.forcePlaintVisible = editor == null || !editor.hideFarSideDysonShell;
	}
}
