/// <summary>
/// A value type holding three ints: its id, its entity's id and a recipe id.
/// </summary>
public struct AssemblerComponent
{
	public int id;

	public int entityId;

	public int curRecipeId;
}
