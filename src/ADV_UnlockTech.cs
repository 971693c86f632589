/// <summary>
/// Extends AdvisorWaitDeterminator with one integer field, tarTechId, and declares no behaviour.
/// </summary>
public class ADV_UnlockTech : AdvisorWaitDeterminator
{
	public int tarTechId;
}
