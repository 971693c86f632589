public class PlayerOwnerComponent
{
	public Player player;

	public PlayerOwnerComponent(Player _player)
	{
		this.player = _player;
	}

	// The model takes the mecha's parts as they are now: the hidden ones go into the appearance's hide mask.
	public void RefreshMechaModelParts()
	{
		Mecha mecha = (this.player != null) ? this.player.mecha : null;
		if (mecha == null || mecha.parts == null || mecha.appearance == null)
		{
			return;
		}
		ulong mask = 0UL;
		for (int i = 0; i < mecha.parts.batch.Length && i < 64; i++)
		{
			if (mecha.parts.batch[i] != null && mecha.parts.batch[i].isHidden)
			{
				mask |= 1UL << i;
			}
		}
		mecha.appearance.partHideMask = mask;
	}
}
