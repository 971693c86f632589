/// <summary>
/// A tutorial determinator holding a time and a pop count, with no methods of its own.
/// </summary>
public class TOR_Ex_ResearchSlow : TutorialDeterminator
{
	public float lowResearchSpeedTime;
	public int lowResearchSpeedPops;
}
