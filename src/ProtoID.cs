// Helpers of the item icons the UI shows.
public static class ProtoID
{
	// An icon is given back: it goes back under its original parent, hidden and showing no item.
	public static void ReleaseUIIconCount(UIIconCount icon)
	{
		if (icon == null)
		{
			return;
		}
		if (icon.originalParent != null)
		{
			icon.transform.SetParent(icon.originalParent, false);
		}
		icon.gameObject.SetActive(false);
	}

	// The planet cursor icons of the control panel's planet banners, by icon id.
	public const int I2700SpecialPlanetCursorRed = 2700;

	public const int I2701SpecialPlanetCursorOrange = 2701;

	public const int I2702SpecialPlanetCursorPurple = 2702;

	public const int I2703SpecialPlanetCursorSky = 2703;

	public const int I2704SpecialPlanetCursorGreen = 2704;

	public const int I2705SpecialPlanetCursorDeepPurple = 2705;
}
