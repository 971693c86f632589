// The table of the buildings: the items that the build tools place.
public class BuildingProtoTable : ProtoTable
{
	public BuildingProtoTable(GameData _gameData) : base(_gameData)
	{
		base.SetProtos(System.Array.FindAll(LDB.items.dataArray, (ItemProto item) => item.CanBuild));
	}
}
