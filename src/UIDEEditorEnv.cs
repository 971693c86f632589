// The editor's environment inputs: the inclination and ascending-node values being typed.
public class UIDEEditorEnv
{
	public EditorFloatInput inclVal = new EditorFloatInput();
	public EditorFloatInput anVal = new EditorFloatInput();
	public EditorFloatInput radVal = new EditorFloatInput();
}
