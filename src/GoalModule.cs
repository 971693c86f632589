// A part of a goal group that takes what it needs of the game's factories when the goal enters the queue.
public class GoalModule
{
	// The planets with a factory, when the goal last entered the queue.
	public int factoryCount;

	public void GetForMulFactory(ref GameData data)
	{
		this.factoryCount = data.factoryCount;
	}
}
