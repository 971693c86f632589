/// <summary>
/// Declares a wait determinator holding five integer fields and one boolean flag.
/// </summary>
public class ADV_ResearchSlow : AdvisorWaitDeterminator
{
	public int threshold;

	public int mechaLabModify;

	public int labRequirement;

	public int acc_total;

	public int acc;

	public bool isSlow;
}
