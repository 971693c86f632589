// A frigate of a dock: its id, what it carries out (push) and back (pull), the kind of its trip, the distance
// from which it warps, its speed, and where its trip starts and ends in the universe.
public struct DFFrigate
{
	public int id;

	public DFCargo push;

	public DFCargo pull;

	public EStationFleet tripFrames;

	public float warpEnableDist;

	public float uSpeed;

	public VectorLF3 uStart;

	public VectorLF3 uEnd;
}
