public abstract class EditorModify
{
	public abstract void Undo();

	public abstract void Redo();

	// Doing a modification the first time applies it the same way as redoing it.
	public virtual void Do()
	{
		this.Redo();
	}
}
