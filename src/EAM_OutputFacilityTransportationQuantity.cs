/// <summary>
/// Declares no members, so it behaves exactly as AchievementDeterminator does.
/// </summary>
public class EAM_OutputFacilityTransportationQuantity : AchievementDeterminator
{
}
