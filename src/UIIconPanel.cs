// The panel of item icons the game UI pops up when a window asks for items: what it is asked for
// (the action, the count still needed, how it is paid) and the item type picked on it.
using System.Collections.Generic;
using UnityEngine.UI;

public class UIIconPanel : ManualBehaviour
{
	public enum PopupMode
	{
		None,
		onMarkerWindow,
		onMechaWindow
	}

	public UIIconPanel.PopupMode popupMode;

	public int actionCode;

	public string actionTitle;

	public int signalIconSortClass;

	public int needItemCount;

	public string needCategory;

	public bool earlyStop;

	public int refreshFrame;

	public int payMode;

	public int itemTypeSelected;

	// The title of what the panel is asked for, the text shown when it has nothing to offer, and the template of
	// its icon entries (an entry shows the item's name and count; a click on it picks the item).
	public Text titleText;

	public Text emptyTipText;

	public Text iconEntryTemplate;

	public List<Text> iconEntries = new List<Text>();

	public override void _OnOpen()
	{
		this.titleText.text = this.actionTitle;
	}

	public override void _OnUpdate()
	{
		if (this.refreshFrame++ == 0)
		{
			this.RefreshIcons();
		}
	}

	// In the mecha window the icons are the package's items of the panel's sort class (the thousands of the item
	// id: 5, the craft items, are the fighters), each once, with the count the package holds.
	public void RefreshIcons()
	{
		this.iconEntryTemplate.gameObject.SetActive(false);
		foreach (Text entry in this.iconEntries)
		{
			entry.gameObject.SetActive(false);
			Destroy(entry.gameObject);
		}
		this.iconEntries.Clear();
		if (this.popupMode == UIIconPanel.PopupMode.onMechaWindow)
		{
			StorageComponent package = GameMain.mainPlayer.package;
			List<int> listed = new List<int>();
			for (int i = 0; i < package.size; i++)
			{
				int itemId = package.grids[i].itemId;
				if (itemId <= 0 || itemId / 1000 != this.signalIconSortClass || listed.Contains(itemId))
				{
					continue;
				}
				listed.Add(itemId);
				Text entry = Instantiate(this.iconEntryTemplate, this.iconEntryTemplate.transform.parent);
				entry.gameObject.SetActive(true);
				entry.text = LDB.items.Select(itemId).name + " x" + package.GetItemCount(itemId);
				UIButton button = entry.EnsureComponent<UIButton>();
				button.data = itemId;
				button.onClick += this.OnIconClick;
				this.iconEntries.Add(entry);
			}
		}
		this.emptyTipText.text = (this.iconEntries.Count == 0) ? "背包中没有战斗单位".Translate() : "";
	}

	// An icon picked: the hand takes up its item, which the next click on a fighter slot puts there.
	public void OnIconClick(int itemId)
	{
		this.itemTypeSelected = itemId;
		UIRoot.instance.uiGame.hand.protoId = itemId;
		this.actionCode = 1;
		this.needItemCount = 1;
		this.payMode = 0;
	}

	// The panel shows its icons anew from the next frame.
	public void Refresh()
	{
		this.refreshFrame = 0;
		this.itemTypeSelected = 0;
	}

	// The panel is put on top of the open windows.
	public void TryPushOnState()
	{
		this.transform.SetAsLastSibling();
	}
}
