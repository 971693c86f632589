public enum ESalePlatform
{
	Standalone,
	Steam,
	WeGame,
	XGP
}
