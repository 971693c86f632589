/// <summary>
/// Declares an advisor determinator with one integer setting and no methods.
/// </summary>
public class ADV_SolarSailCount : AdvisorDeterminator
{
	public int tarCount;
}
