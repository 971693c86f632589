/// <summary>
/// A storage of the mecha's own (its warpers, its thrusters' fuel): the grid in use, and the bars its gauge shows.
/// </summary>
public class MechaStorage : StorageComponent
{
	public int activeGridIndex;

	public int maxBarCount = 1;

	public MechaStorage(int _size) : base(_size, false)
	{
	}

	public void Clear()
	{
		for (int i = 0; i < this.grids.Length; i++)
		{
			this.grids[i] = default(StorageComponent.GRID);
		}
	}

	// The grid holds the items given; what it held before is given back.
	public void SetItem(int gridIndex, int itemId, int count, int inc, out int oldCount)
	{
		oldCount = this.grids[gridIndex].count;
		this.grids[gridIndex].itemId = itemId;
		this.grids[gridIndex].count = count;
		this.grids[gridIndex].inc = inc;
	}
}
