/// <summary>
/// Declares a wait determinator holding two integer settings and no methods.
/// </summary>
public class ADV_ItemInHand : AdvisorWaitDeterminator
{
	public int checkInterval;

	public int itemId;
}
