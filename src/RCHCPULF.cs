/// <summary>
/// A ray hit found on the CPU in double precision: the hit point, the unit outward normal there and
/// the kind of hit.
/// </summary>
public struct RCHCPULF
{
	public VectorLF3 point;

	public VectorLF3 normal;

	public int type;
}
