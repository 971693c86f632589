/// <summary>
/// The cursor look the UI shows now, which the windows ask of UICursor.
/// </summary>
public static class UICursorExtension
{
	public static UICursor current;

	extension(UICursor)
	{
		// The cursor is the hand.
		public static bool isHand => UICursorExtension.current == UICursor.Hand;
	}
}
