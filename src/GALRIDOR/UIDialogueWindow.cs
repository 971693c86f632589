namespace GALRIDOR
{
	// The window of a dialogue.
	public class UIDialogueWindow : ManualBehaviour
	{
	}
}
