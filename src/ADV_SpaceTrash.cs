/// <summary>
/// Declares an advisor determinator holding a single float setting, with no methods.
/// </summary>
public class ADV_SpaceTrash : AdvisorDeterminator
{
	public float threshold;
}
