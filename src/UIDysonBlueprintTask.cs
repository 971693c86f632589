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

	public override void Do(UIDysonEditor editor)
	{
	}
}
