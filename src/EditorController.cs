/*
 * The game UI's editor tools: the data pool they compress saves with.
 */
public class EditorController
{
	public TwinDataPool twinDataPool = new TwinDataPool();
}
