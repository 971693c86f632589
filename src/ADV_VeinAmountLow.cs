/// <summary>
/// Extends AdvisorDeterminator with a single float threshold field and no methods of its own.
/// </summary>
public class ADV_VeinAmountLow : AdvisorDeterminator
{
	public float threshold;
}
