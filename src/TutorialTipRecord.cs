/// <summary>
/// Read and Used counters, kept per tip by TutorialTipTable.
/// </summary>
public class TutorialTipRecord
{
	public int Read;

	public int Used;
}
