// A milestone the game has reached, and the tick it was reached at.
public class MilestoneData
{
	public int id;

	public long unlockTick;
}
