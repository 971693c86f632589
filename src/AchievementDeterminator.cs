using System.Runtime.CompilerServices;


public class AchievementDeterminator : DeterminatorBase
{
	public AchievementSystem achievementSystem;
	public AchievementLogic achievementLogic;
}
