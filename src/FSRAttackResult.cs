/// <summary>
/// The point where an attack ray meets an astro's surface: the point (local), the radius of the
/// surface there (0: the ray misses it), and how far along the ray it lies and reaches past.
/// </summary>
public struct FSRAttackResult
{
	public VectorLF3 pos;

	public int radius;

	public double distance;

	public double extended;
}
