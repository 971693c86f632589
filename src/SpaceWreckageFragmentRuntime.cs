// One wreckage fragment of the space sector as the scene holds it.
public struct SpaceWreckageFragmentRuntime
{
	public int id;

	// The model of the unit it was, and where it was destroyed.
	public int modelIndex;

	public int protoId;

	public VectorLF3 pos;
}
