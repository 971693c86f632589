// The state of the running game: free, or paused.
public enum GameState
{
	Free,
	Paused
}
