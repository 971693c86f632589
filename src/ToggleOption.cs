/*
 * Switches of the game's preferences that a tool toggles, by number.
 */
public static class ToggleOption
{
	public const int InstantDismantle = 0;

	// Sets the preference the option names in the running game's preferences.
	public static void VisitOptionForToggle(int option, bool value)
	{
		if (option == ToggleOption.InstantDismantle)
		{
			GameMain.data.preferences.instantDismantle = value;
		}
	}
}
