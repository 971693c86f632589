/// <summary>
/// Settings received from outside the game; while none are received the mecha's engine flames and
/// atmosphere trails show.
/// </summary>
public static class MiscSettings
{
	public static bool received;
}
