/// <summary>
/// Kill entries held with a cursor and capacity, plus index arrays by model.
/// </summary>
public class UIKillEntryList
{
    public UIKillEntryData[] entryDatas;

    public int entryDatasCursor;

    public int entryDatasCapacity;

    public int[] entryDatasIndices;

    public int[] modelOrders;

    public int[] modelIndices;
}
