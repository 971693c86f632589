// The colour palette's settings.
public static class PaletteManager
{
	// Below this a hue or saturation difference counts as none.
	public const float UNDERCOLOR_THRESHHOLD = 0.01f;
}
