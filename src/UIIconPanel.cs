// The panel of item icons the game UI pops up when a window asks for items: what it is asked for
// (the action, the count still needed, how it is paid) and the item type picked on it.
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
