/// <summary>
/// Extends AdvisorWaitDeterminator with one integer field, tarRecipeId, and declares no behaviour.
/// </summary>
public class ADV_UnlockRecipe : AdvisorWaitDeterminator
{
	public int tarRecipeId;
}
