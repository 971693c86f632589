/// <summary>
/// Declares an advisor determinator with three integers and a boolean flag.
/// </summary>
public class ADV_NoAmmo : AdvisorDeterminator
{
	public int threshold;

	public int acc_total;

	public int acc;

	public bool hasNoAmmo;
}
