using UnityEngine.UI;

/// <summary>
/// Shows an item on an icon image: its sprite, or none for no item.
/// </summary>
public static class UIItemIcon
{
	// The image shows the item (none when there are none of it, unless it is shown empty); the pointer on it
	// shows it whole.
	public static void BareSetItemIconAndCount(Image image, int itemId, int count, int inc, bool showEmpty, bool pointerIn)
	{
		ItemProto itemProto = (itemId > 0) ? LDB.items.Select(itemId) : null;
		image.sprite = (itemProto != null && (count > 0 || showEmpty || pointerIn)) ? itemProto.iconSprite : null;
		image.color = new UnityEngine.Color(1f, 1f, 1f, (count > 0 || pointerIn) ? 1f : 0.5f);
	}
}
