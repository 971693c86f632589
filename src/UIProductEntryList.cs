/// <summary>
/// An array of row data with a cursor, a capacity and index tables; fields only.
/// </summary>
public class UIProductEntryList
{
	public UIProductEntryData[] entryDatas;

	public int entryDatasCursor;

	public int entryDatasCapacity;

	public int[] entryDatasIndices;

	public int[][] rawMaterialTable;

	public int[][] endProductTable;

	public int[] itemIndices;
}
