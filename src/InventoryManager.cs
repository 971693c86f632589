// The main player's inventory.
public static class InventoryManager
{
	// Puts count of the item into the main player's package; gives the count that found room.
	public static int Add(int itemId, int count)
	{
		return GameMain.mainPlayer.TryAddItemToPackage(itemId, count, 0, false);
	}
}
