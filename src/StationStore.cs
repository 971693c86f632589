/// <summary>
/// One storage slot of a logistics station: the item it keeps, how many it holds (and their proliferator points),
/// the orders under way, its maximum and how it takes part in local and remote logistics.
/// </summary>
public struct StationStore
{
	public int itemId;

	public int count;

	public int inc;

	public int localOrder;

	public int remoteOrder;

	public int max;

	public ELogisticStorage localLogic;

	public ELogisticStorage remoteLogic;

	public int totalOrdered
	{
		get
		{
			return this.localOrder + this.remoteOrder;
		}
	}
}
