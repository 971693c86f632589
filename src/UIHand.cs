// The item the player holds in hand in the game UI, taken from the package (protoId; the count is what
// the package holds of it), or a fighter taken out of a fleet slot (desc).
public class UIHand : ManualBehaviour
{
	public int protoId;

	// How many are put at once.
	public int stackCount = 1;

	public bool upStack;

	// The item of the fighter taken out of a fleet slot, 0 when the hand holds none.
	public int desc;

	public int itemCount
	{
		get
		{
			Player player = GameMain.mainPlayer;
			return (this.protoId > 0 && player != null) ? player.package.GetItemCount(this.protoId) : 0;
		}
	}

	public bool hasFighter()
	{
		return this.desc > 0;
	}

	// Puts the items into the main player's package; true when all found room.
	public bool TryAddItemToPackage(int itemId, int count, int inc, bool throwTrash)
	{
		return GameMain.mainPlayer.TryAddItemToPackage(itemId, count, inc, throwTrash) == count;
	}

	// The hand takes up the item of the package's grid: the player holds it (to build with).
	public void TryPickItemFromPackage(int gridIndex)
	{
		this.protoId = GameMain.mainPlayer.package.grids[gridIndex].itemId;
		GameMain.mainPlayer.inhandItemId = this.protoId;
	}
}
