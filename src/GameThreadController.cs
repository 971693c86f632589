/*
 * Controller of the game's threads: one grid per thread (0 the main thread, then the workers), each
 * with the task that runs on it.
 */
public class GameThreadController
{
	public GameThreadGrid[] grids;
}
