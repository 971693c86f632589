/// <summary>
/// Declares an advisor determinator holding five integer fields, with no methods.
/// </summary>
public class ADV_FactoryNotWorking : AdvisorDeterminator
{
	public int minimalCount;

	public int maxCount;

	public int acc_total;

	public int acc;

	public int downCount;
}
