// A number input of the editor's environment panel: the text it shows.
public class EditorFloatInput
{
	public string text = "";
}
