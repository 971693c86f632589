/// <summary>
/// Subclass of AdvisorDeterminator that adds no fields or methods, so all behaviour is inherited.
/// </summary>
public class ADV_UseStatisticPanel : AdvisorDeterminator
{
}
