public static class LocalCursor
{
	// The look of the cursor shown over the game.
	public static UICursor current = UICursor.Normal;

	public static void SetCursor(UICursor cursor)
	{
		LocalCursor.current = cursor;
	}
}
