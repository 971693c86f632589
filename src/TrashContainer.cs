using System.Collections.Generic;

public class TrashContainer
{
	/// <summary>
	/// The amount of each item, by item id, that this container is set to take away as trash.
	/// </summary>
	public Dictionary<int, long> rations = new Dictionary<int, long>();

	/// <summary>
	/// The amount of each item, by item id, set to be taken away as trash in every game.
	/// </summary>
	public static Dictionary<int, int> globalRations = new Dictionary<int, int>();

	/// <summary>
	/// With previousRation the count adds to the item's ration; without it, the count replaces it.
	/// </summary>
	public void UpdateItem(int itemId, long count, bool previousRation)
	{
		long ration;
		this.rations.TryGetValue(itemId, out ration);
		this.rations[itemId] = previousRation ? (ration + count) : count;
	}

	public static void UpdateItem(int itemId, int count, bool previousRation)
	{
		int ration;
		TrashContainer.globalRations.TryGetValue(itemId, out ration);
		TrashContainer.globalRations[itemId] = previousRation ? (ration + count) : count;
	}

	/// <summary>
	/// The ids of every item, in the order of the item set, followed by a 0 that ends the list.
	/// </summary>
	public static int[] GetFavoriteItemList()
	{
		ItemProto[] dataArray = LDB.items.dataArray;
		int length = (dataArray != null) ? dataArray.Length : 0;
		int[] itemIds = new int[length + 1];
		for (int i = 0; i < length; i++)
		{
			itemIds[i] = dataArray[i].ID;
		}
		return itemIds;
	}

	/// <summary>
	/// -1 for an id that names no item; otherwise the item's ration set so far.
	/// </summary>
	public static int GetTrashState(int itemId)
	{
		if (LDB.items.Select(itemId) == null)
		{
			return -1;
		}
		int ration;
		TrashContainer.globalRations.TryGetValue(itemId, out ration);
		return ration;
	}

	/// <summary>
	/// How much of the item fits in one stack; 0 for an id that names no item.
	/// </summary>
	public static int GetTrashHeadroom(int itemId)
	{
		ItemProto itemProto = LDB.items.Select(itemId);
		if (itemProto == null)
		{
			return 0;
		}
		return itemProto.StackSize;
	}

	/// <summary>
	/// The amount as a number: whole when minimal, otherwise with up to two decimals.
	/// </summary>
	public static string ItemsToStringN(float amount, bool minimal)
	{
		if (minimal)
		{
			return amount.ToString("0");
		}
		return amount.ToString("0.##");
	}

	// The trash system whose objects the container holds.
	public TrashSystem system;

	// The slots handed out so far, the slots the system has, and the trash objects held.
	public int trashCursor
	{
		get
		{
			return this.system.trashCursor;
		}
	}

	public int trashCapacity
	{
		get
		{
			return this.system.trashObjPool.Length;
		}
	}

	public int trashCount
	{
		get
		{
			return this.GetTrashCount();
		}
	}

	public int GetTrashCount()
	{
		int count = 0;
		for (int i = 0; i < this.system.trashCursor; i++)
		{
			if (this.system.trashObjPool[i].item != 0)
			{
				count++;
			}
		}
		return count;
	}

	// The trash object of the slot is gone: its slot is free.
	public void RemoveTrashAt(int index)
	{
		this.system.trashObjPool[index] = default(TrashObject);
	}
}
