/// <summary>
/// One power exchanger of a factory: the empty and full accumulators it holds and the mode the player set
/// (targetState 1: charge empty ones into full ones, -1: discharge full ones, 0: stand by).
/// </summary>
public class PowerExchangerComponent
{
	public int id;

	public int entityId;

	public int targetState;

	public int emptyId;

	public int emptyCount;

	public int emptyInc;

	public int fullId;

	public int fullCount;

	public int fullInc;

	// Stacks the items onto the empty or the full ones; returns the count that was not taken (all of it when
	// the item is neither).
	public int AddItemStacked(int itemId, int count, int inc)
	{
		if (count <= 0)
		{
			return count;
		}
		if (itemId == this.emptyId)
		{
			this.emptyCount += count;
			this.emptyInc += inc;
			return 0;
		}
		if (itemId == this.fullId)
		{
			this.fullCount += count;
			this.fullInc += inc;
			return 0;
		}
		return count;
	}

	/// <summary>
	/// Takes all of what the mode makes (full ones while charging, empty ones while discharging) when the
	/// filter accepts its item, count and inc: a bundle of that item whose count and inc are those taken.
	/// </summary>
	public ItemBundle TryTakeTarget(System.Func<int, int, int, bool> filter)
	{
		ItemBundle bundle = new ItemBundle(1);
		bool full = this.targetState >= 0;
		int itemId = full ? this.fullId : this.emptyId;
		int count = full ? this.fullCount : this.emptyCount;
		int inc = full ? this.fullInc : this.emptyInc;
		if (itemId <= 0 || count <= 0 || !filter(itemId, count, inc))
		{
			return bundle;
		}
		bundle.count = count;
		bundle.inc = inc;
		if (full)
		{
			this.fullCount = 0;
			this.fullInc = 0;
		}
		else
		{
			this.emptyCount = 0;
			this.emptyInc = 0;
		}
		return bundle;
	}
}
