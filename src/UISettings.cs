// The UI's input settings for each situation.
public static class UISettings
{
	// While in battle: whether keys take double clicks and long presses.
	public static UISettings.InputSettings inBattle = new UISettings.InputSettings();

	public class InputSettings
	{
		public bool useDoubleClick;

		public bool useLongPress;
	}
}
