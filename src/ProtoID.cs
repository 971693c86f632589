// Helpers of the item icons the UI shows.
public static class ProtoID
{
	// An icon is given back: it goes back under its original parent, hidden and showing no item.
	public static void ReleaseUIIconCount(UIIconCount icon)
	{
		if (icon == null)
		{
			return;
		}
		if (icon.originalParent != null)
		{
			icon.transform.SetParent(icon.originalParent, false);
		}
		icon.gameObject.SetActive(false);
	}
}
