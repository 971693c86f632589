/// <summary>
/// Gives each tutorial determinator its links to the shared TutorialLogic, the game history and the
/// game UI, which TutorialLogic.Init sets before calling Init.
/// </summary>
public class TutorialDeterminator : DeterminatorBase
{
	public TutorialLogic tutorialLogic;
	public GameHistoryData history;
	public UIGame uiGame;
}
