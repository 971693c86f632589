/// <summary>
/// Pairs an index with a long time value; both are plain fields.
/// </summary>
public struct ExpiryOrder
{
	public int index;

	public long time;
}
