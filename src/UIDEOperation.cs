// An operation of the sphere editor, run when the editor takes it.
public abstract class UIDEOperation
{
	public abstract void Do(UIDysonEditor editor);
}
