public struct TrashObject
{
	public int item;

	public int itemCount;

	public int inc;

	/// <summary>
	/// Ticks left before the trash object disappears; 0 lets it go at once.
	/// </summary>
	public uint expire;
}
