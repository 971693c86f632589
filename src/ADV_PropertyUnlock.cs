/// <summary>
/// Declares a wait determinator with one integer setting and the constant 6001.
/// </summary>
public class ADV_PropertyUnlock : AdvisorWaitDeterminator
{
	public int threshold;

	public const int kEM = 6001;
}
