/// <summary>
/// Declares an advisor determinator holding four public integer fields, with no methods of its own.
/// </summary>
public class ADV_BeltConnectSmelter : AdvisorDeterminator
{
	public int inspectTime;

	public int targetId;

	public int newTargetId;

	public int acc;
}
