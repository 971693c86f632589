/// <summary>
/// One queued tutorial tip; it shows once game time reaches seconds × 60 ticks.
/// </summary>
public class TutorialPopupDesc
{
	public int seconds;
	public int tutorialId;
	public int functionId;
	public int color;
	public string overrideText;
}
