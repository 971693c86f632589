// A fighter slot of a mecha's fleet: the fighter item it holds (0 when empty) and the fighter's state.
public class ModuleFighter
{
	public Mecha mecha;

	public int protoId;

	public int count;

	public int hpMax;

	public int totalDamage;

	public int destroyedTick;

	public bool active;

	// The item the slot is set to hold.
	public int directive;

	public ModuleFighter(Mecha _mecha)
	{
		this.mecha = _mecha;
	}

	// The slot takes one fighter of the item from the owner's package (the fighter it held goes back there);
	// taken is the count taken, 0 when the package has none. Item 0 empties the slot.
	public void SetDirective(int itemId, int _count, bool upStack, out int taken)
	{
		taken = 0;
		if (itemId == this.protoId)
		{
			return;
		}
		StorageComponent package = this.mecha.ownerPlayer.package;
		if (itemId > 0)
		{
			taken = package.TakeItem(itemId, 1, out int _);
			if (taken == 0)
			{
				return;
			}
		}
		this.Clear(true);
		this.protoId = itemId;
		this.directive = itemId;
		this.count = taken;
		this.active = taken > 0;
	}

	// The slot is emptied; its fighter goes back to the owner's package when toPackage.
	public void Clear(bool toPackage)
	{
		if (toPackage && this.protoId > 0 && this.count > 0)
		{
			this.mecha.ownerPlayer.TryAddItemToPackage(this.protoId, this.count, 0, true);
		}
		this.protoId = 0;
		this.directive = 0;
		this.count = 0;
		this.totalDamage = 0;
		this.destroyedTick = 0;
		this.active = false;
	}
}
