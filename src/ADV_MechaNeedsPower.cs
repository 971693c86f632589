/// <summary>
/// Declares an advisor determinator holding one double setting, with no methods.
/// </summary>
public class ADV_MechaNeedsPower : AdvisorDeterminator
{
	public double tarPercent;
}
