/// <summary>
/// A tutorial determinator holding a tech id and a delay, with no methods of its own.
/// </summary>
public class TOR_TechUnlocked : TutorialDeterminator
{
	public int techId;
	public int delay;
}
