// A blueprint copy or paste of the sphere being edited.
public class UIDysonBlueprintTask : UIDEOperation
{
	public bool paste;
	public string title;

	public static UIDysonBlueprintTask Copy(UIDysonEditor editor, string title)
	{
		return new UIDysonBlueprintTask { paste = false, title = title };
	}

	public static UIDysonBlueprintTask Paste(UIDysonEditor editor, string title)
	{
		return new UIDysonBlueprintTask { paste = true, title = title };
	}

	// A copy writes every layer of the sphere to the editor's blueprint text; a paste builds the text into the sphere.
	public override void Do(UIDysonEditor editor)
	{
		if (this.paste)
		{
			editor.controlPanel.buildConfig.ApplyDysonSphereLayerBluePrint(editor.sphere);
			editor.inspector.ClearRightInsp();
			return;
		}
		editor.controlPanel.blueprintPanel.layerIds = editor.layerIndices;
		editor.controlPanel.buildConfig.Copy();
	}
}
