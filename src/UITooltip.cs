// The game's tooltip.
public class UITooltip : ManualBehaviour
{
	public void Close()
	{
		base.gameObject.SetActive(false);
	}
}
