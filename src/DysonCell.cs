// A cell of a layer's node grid: the node point it holds, the edge to the layer before, and the node that owns it.
public class DysonCell
{
	public DysonCell.Point node = new DysonCell.Point();
	public DysonCell.Point edge = new DysonCell.Point();
	public DysonSphereLayer layer;
	public DysonNode owner;

	public class Point
	{
		public int id;
		public VectorLF3 point;
		public VectorLF3 halfPoint;
	}

	public DysonCell.Pos pos = new DysonCell.Pos();
	public int otherNodeCount;

	// The cell's place on the grid: longitude and latitude, and its row.
	public class Pos
	{
		public float longitude;
		public float latitude;
		public int y;
	}
}
