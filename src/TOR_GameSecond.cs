public class TOR_GameSecond : TutorialDeterminator
{
	public int second;
}
