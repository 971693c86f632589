public enum ESalePlatform
{
	Standalone,
	Steam,
	WeGame,
	XGP,
	// No platform: AccountData writes the platform as one byte, so this sits at the top of that range.
	None = 255
}
