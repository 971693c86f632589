// The question dialog: whether it is quitting the game.
public static class UIQuestionDialog
{
	public static bool isQuitting;
}
