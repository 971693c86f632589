// The orbit of an astro; the hive scenes keep the one they change to put it back. An astro on it turns at
// omega (radians a second) from its phase, at its radius, the orbit tilted up by its z factor.
public class AstroOrbitData
{
	public float omega;

	public float phase;

	public float radius;

	public float zFactor;

	// Where on the orbit the astro stands at the game's time (sixty ticks a second), about the orbit's centre.
	public VectorLF3 uPos
	{
		get
		{
			double angle = this.phase + this.omega * (GameMain.gameTick / 60.0);
			double x = this.radius * System.Math.Cos(angle);
			double z = this.radius * System.Math.Sin(angle);
			return new VectorLF3(x, z * this.zFactor, z);
		}
	}
}
