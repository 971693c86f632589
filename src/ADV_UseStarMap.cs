/// <summary>
/// Empty subclass of AdvisorWaitDeterminator that declares no members, so everything comes from its
/// base.
/// </summary>
public class ADV_UseStarMap : AdvisorWaitDeterminator
{
}
