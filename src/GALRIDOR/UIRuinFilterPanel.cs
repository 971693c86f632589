namespace GALRIDOR
{
	// The panel that filters the ruins shown.
	public class UIRuinFilterPanel : ManualBehaviour
	{
	}
}
