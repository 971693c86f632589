public struct AssemblerComponent
{
	public int id;

	public int curRecipeId;
}
