public abstract class EditorModify
{
	public abstract void Undo();

	public abstract void Redo();
}
