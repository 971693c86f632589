/// <summary>
/// The item picker's shared state. Open records the mode and the selected index, then marks the
/// picker opened.
/// </summary>
public static class ItemPicker
{
	public static bool isOpened;

	public static ItemPickerMode mode;

	public static int selectedIndex;

	public static void Open(ItemPickerMode _mode, int _selectedIndex)
	{
		ItemPicker.mode = _mode;
		ItemPicker.selectedIndex = _selectedIndex;
		ItemPicker.isOpened = true;
	}
}
