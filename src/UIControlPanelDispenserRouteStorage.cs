using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The storage of the dispenser at the other end of a route, on its row: the item it holds, the count, and whether
/// its couriers are out.
/// </summary>
public class UIControlPanelDispenserRouteStorage : MonoBehaviour
{
	public Image itemIconImage;

	public Text countText;

	public GameObject courierOutMark;

	public void ResetAllItems()
	{
		this.itemIconImage.sprite = null;
		this.countText.text = "";
		this.courierOutMark.SetActive(false);
	}

	// Shows the first item the storage holds and the count of it.
	public void RefreshAllItems(StorageComponent storage, bool courierOut)
	{
		for (int i = 0; i < storage.grids.Length; i++)
		{
			int itemId = storage.grids[i].itemId;
			if (itemId > 0)
			{
				ItemProto itemProto = LDB.items.Select(itemId);
				this.itemIconImage.sprite = (itemProto != null) ? itemProto.iconSprite : null;
				this.countText.text = storage.GetItemCount(itemId).ToString();
				break;
			}
		}
		this.courierOutMark.SetActive(courierOut);
	}
}
