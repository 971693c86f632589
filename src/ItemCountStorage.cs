// Item amounts held in one place, by item ID (count has a slot for every item ID up to the highest
// one in the item set), and the stack size above which trash of every item is counted as a whole.
public class ItemCountStorage
{
	public long[] count;

	public int trashAllItemsPerStack;

	public ItemCountStorage()
	{
		int capacity = 0;
		ItemProto[] dataArray = LDB.items.dataArray;
		for (int i = 0; i < dataArray.Length; i++)
		{
			if (dataArray[i].ID >= capacity)
			{
				capacity = dataArray[i].ID + 1;
			}
		}
		this.count = new long[capacity];
	}

	public long GetItemCount(int itemId)
	{
		return (itemId >= 0 && itemId < this.count.Length) ? this.count[itemId] : 0L;
	}
}
