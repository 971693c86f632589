/*
 * One thread's slot in the game thread controller: the task that runs on that thread.
 */
public class GameThreadGrid
{
	public GameThreadTask task;
}
