/// <summary>
/// Declares a wait determinator that adds nothing to its base class.
/// </summary>
public class ADV_PlanetViewDetail_2 : AdvisorWaitDeterminator
{
}
