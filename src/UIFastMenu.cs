// The quick menu of the mecha's gear.
public class UIFastMenu : ManualBehaviour
{
	// The gear data is read again: the menu is inited anew with its data.
	public void LoadGearData()
	{
		base._Init(this.data);
	}
}
