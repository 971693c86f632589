/// <summary>
/// Holds one instance each of the tutorial, milestone, achievement, goal and abnormality logics for
/// one game's data. Init creates them and starts them in that order against the same data. GameTick
/// passes each tick's time to whichever logics are present, in the same order. Free releases each
/// logic and clears its reference, so a GameTick after Free does nothing.
/// </summary>
public class GameLogic
{
	public GameData gameData;

	public TutorialLogic tutorialLogic;

	public MilestoneLogic milestoneLogic;

	public AchievementLogic achievementLogic;

	public GoalLogic goalLogic;

	public AbnormalityLogic abnormalityLogic;

	public void Init(GameData _gameData)
	{
		this.gameData = _gameData;
		this.tutorialLogic = new TutorialLogic();
		this.tutorialLogic.Init(_gameData);
		this.milestoneLogic = new MilestoneLogic();
		this.milestoneLogic.Init(_gameData);
		this.achievementLogic = new AchievementLogic();
		this.achievementLogic.Init(_gameData);
		this.goalLogic = new GoalLogic();
		this.goalLogic.Init(_gameData);
		this.abnormalityLogic = new AbnormalityLogic();
		this.abnormalityLogic.Init(_gameData);
	}

	/// <summary>
	/// Calling Free twice, or before Init, does no harm: each logic is checked for null before it
	/// is freed.
	/// </summary>
	public void Free()
	{
		if (this.tutorialLogic != null)
		{
			this.tutorialLogic.Free();
			this.tutorialLogic = null;
		}
		if (this.milestoneLogic != null)
		{
			this.milestoneLogic.Free();
			this.milestoneLogic = null;
		}
		if (this.achievementLogic != null)
		{
			this.achievementLogic.Free();
			this.achievementLogic = null;
		}
		if (this.goalLogic != null)
		{
			this.goalLogic.Free();
			this.goalLogic = null;
		}
		if (this.abnormalityLogic != null)
		{
			this.abnormalityLogic.Free();
			this.abnormalityLogic = null;
		}
		this.gameData = null;
	}

	public void GameTick(long time)
	{
		if (this.tutorialLogic != null)
		{
			this.tutorialLogic.GameTick(time);
		}
		if (this.milestoneLogic != null)
		{
			this.milestoneLogic.GameTick(time);
		}
		if (this.achievementLogic != null)
		{
			this.achievementLogic.GameTick(time);
		}
		if (this.goalLogic != null)
		{
			this.goalLogic.GameTick(time);
		}
		if (this.abnormalityLogic != null)
		{
			this.abnormalityLogic.GameTick(time);
		}
	}
}
