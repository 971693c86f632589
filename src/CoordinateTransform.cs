// The sector's listening point: the universe position that the space audio measures from and the radius around
// it within which the astros' sounds are simulated.
public struct CoordinateTransform
{
	public VectorLF3 uPos;

	public double astroRadius;
}
