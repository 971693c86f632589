/*
 * The work of one game thread: the processor mask that the thread is bound to.
 */
public class GameThreadTask
{
	public ulong threadMask;
}
