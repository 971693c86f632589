/// <summary>
/// Declares an advisor determinator holding three integer settings, with no methods.
/// </summary>
public class ADV_DysonSphereEnergy : AdvisorDeterminator
{
	public int energyThreshold;

	public int checkHive;

	public int distMult;
}
