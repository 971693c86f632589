/// <summary>
/// Declares a plain advisor determinator with no members beyond its base.
/// </summary>
public class ADV_CopyRecipe : AdvisorDeterminator
{
}
