// The window that guides the player through a game's start.
public class UIGuideWindow : ManualBehaviour
{
	// A new game begins: the guide opens at its start.
	public void OnNewGame()
	{
		base._Open();
	}
}
