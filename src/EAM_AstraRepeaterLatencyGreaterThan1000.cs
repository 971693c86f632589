/// <summary>
/// An empty subclass: every member comes from AchievementDeterminator unchanged.
/// </summary>
public class EAM_AstraRepeaterLatencyGreaterThan1000 : AchievementDeterminator
{
}
