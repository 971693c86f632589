// What a goal group matched of the game.
public class GoalMatchInfo
{
	public bool isTechUnlocked;
}
