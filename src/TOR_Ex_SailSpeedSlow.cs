/// <summary>
/// Declares the same two research-named fields as TOR_Ex_ResearchSlow and adds no methods.
/// </summary>
public class TOR_Ex_SailSpeedSlow : TutorialDeterminator
{
	public float lowResearchSpeedTime;
	public int lowResearchSpeedPops;
}
