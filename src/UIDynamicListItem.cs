/// <summary>
/// One item of a combo's list: the name shown and the data it carries.
/// </summary>
public class UIDynamicListItem
{
	public string itemName;

	public object itemData;
}
