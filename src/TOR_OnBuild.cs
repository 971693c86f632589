/// <summary>
/// Declares a tutorial determinator type with no members of its own.
/// </summary>
public class TOR_OnBuild : TutorialDeterminator
{
}
