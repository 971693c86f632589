/// <summary>
/// Declares a plain advisor determinator that adds no members to its base.
/// </summary>
public class ADV_FactoryNoPower : AdvisorDeterminator
{
}
