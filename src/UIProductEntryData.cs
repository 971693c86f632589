/// <summary>
/// Plain data for one statistics row: item id, long totals, favorite mask and detail arrays.
/// </summary>
public class UIProductEntryData
{
	public int itemId;

	public long production;

	public long consumption;

	public long import;

	public long export;

	public long accumulated;

	public int favoriteMask;

	public long[] productDetail;

	public long[] trafficDetail;
}
