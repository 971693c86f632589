/// <summary>
/// The modes the item picker opens in. FirstItem, value zero, is the only one.
/// </summary>
public enum ItemPickerMode
{
	FirstItem
}
