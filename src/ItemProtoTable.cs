// The table of the items of the item set.
public class ItemProtoTable : ProtoTable
{
	public ItemProtoTable(GameData _gameData) : base(_gameData)
	{
		base.SetProtos(LDB.items.dataArray);
	}
}
