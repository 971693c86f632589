// The table of the recipes of the recipe set.
public class RecipeProtoTable : ProtoTable
{
	public RecipeProtoTable(GameData _gameData) : base(_gameData)
	{
		base.SetProtos(LDB.recipes.dataArray);
	}
}
