public class GameLogic
{
	public GameData gameData;

	public TutorialLogic tutorialLogic;

	public void Init(GameData _gameData)
	{
		this.gameData = _gameData;
		this.tutorialLogic = new TutorialLogic();
		this.tutorialLogic.Init(_gameData);
	}

	public void Free()
	{
		if (this.tutorialLogic != null)
		{
			this.tutorialLogic.Free();
			this.tutorialLogic = null;
		}
		this.gameData = null;
	}

	public void GameTick(long time)
	{
		if (this.tutorialLogic != null)
		{
			this.tutorialLogic.GameTick(time);
		}
	}
}
