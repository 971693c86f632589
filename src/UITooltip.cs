// The game's tooltip.
public class UITooltip : ManualBehaviour
{
	public void Close()
	{
		base.gameObject.SetActive(false);
	}

	// The game UI's tooltip.
	public static UITooltip instance
	{
		get
		{
			return UIRoot.instance.uiGame.tooltip;
		}
	}

	// Where the pointer went down to select from.
	public UnityEngine.Vector3 selectBeginPoint;
}
