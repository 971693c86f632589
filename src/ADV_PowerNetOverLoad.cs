/// <summary>
/// Declares an advisor determinator with a float, two integers and a boolean flag.
/// </summary>
public class ADV_PowerNetOverLoad : AdvisorDeterminator
{
	public float percent;

	public int acc_total;

	public int acc;

	public bool hasLowPower;
}
