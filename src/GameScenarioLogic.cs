/// <summary>
/// The scenario rules a running game is played under: the test (sandbox) switches that free research,
/// fuel, blueprints and mecha blinking from their costs, and the goal level the game is played for.
/// </summary>
public class GameScenarioLogic
{
	public GameData gameData;

	// The goal line the game follows, and for each line the goal that an abnormality decides.
	public int CurLineId;

	public System.Collections.Generic.Dictionary<int, GameScenarioLogic.AbnormalityLineInfo> abnormalityInfosByLine = new System.Collections.Generic.Dictionary<int, GameScenarioLogic.AbnormalityLineInfo>();

	public class AbnormalityLineInfo
	{
		public int goalIdUsingAbnormality;
	}

	// The goals of the game.
	public GoalLogic GoalManager
	{
		get
		{
			return (this.gameData != null && this.gameData.gameLogic != null) ? this.gameData.gameLogic.goalLogic : null;
		}
	}

	public bool _isTest;

	public bool _isSim;

	public bool _isGoal;

	public EGoalLevel _goalLevel;

	public bool allTechResources;

	public bool noFuelRequired;

	public bool blueprintLimitDisabled;

	public bool freeMechaBlinking;

	public enum ECustomEvent
	{
		UnlockAllTech
	}

	public static System.Action<GameScenarioLogic.ECustomEvent, int> onCustomEventTriggered;

	public void Init(GameData _gameData)
	{
		this.gameData = _gameData;
		this._isTest = _gameData.gameDesc != null && _gameData.gameDesc.isSandboxMode;
		this._isSim = false;
		// The goal level of the description; one that names none (the start's, the main menu's new game) plays
		// the full goals. Above the plain level the game plays goals, as a save loaded with a goal level does.
		EGoalLevel goalLevel = (_gameData.gameDesc != null) ? (EGoalLevel)_gameData.gameDesc.goalLevel : EGoalLevel.None;
		if (goalLevel == EGoalLevel.None)
		{
			goalLevel = EGoalLevel.Full;
		}
		this._isGoal = !this._isTest && goalLevel > EGoalLevel.Normal;
		this._goalLevel = this._isGoal ? goalLevel : EGoalLevel.None;
		if (this._isGoal && _gameData.history != null)
		{
			_gameData.history.CurrentRoundSetGoalLevel(goalLevel);
		}
		this.ResetResearchMode();
	}

	public void Free()
	{
		this.gameData = null;
	}

	/// <summary>
	/// The sandbox tools become available in the running game.
	/// </summary>
	public void NotifyOnUnlockSandboxTools()
	{
		GameMain.sandboxToolsEnabled = true;
	}

	/// <summary>
	/// Research goes back to its costs: every test switch off.
	/// </summary>
	public void ResetResearchMode()
	{
		this.allTechResources = false;
		this.noFuelRequired = false;
		this.blueprintLimitDisabled = false;
		this.freeMechaBlinking = false;
	}

	public void SetAllTechResources(bool value)
	{
		this.allTechResources = value;
	}

	public void SetNoFuelRequired(bool value)
	{
		this.noFuelRequired = value;
	}

	public void SetBlueprintLimitDisabled(bool value)
	{
		this.blueprintLimitDisabled = value;
	}

	public void SetFreeMechaBlinking(bool value)
	{
		this.freeMechaBlinking = value;
	}
}
