/*
 * The galaxy's astro table (GalaxyData.astrosFactory): the AstroData of each astro id, read by index and taken
 * where an AstroData[] is asked for, and the bases of the matrix servers that the radar map's guide entries
 * point at (their count and the star id of each), and the astros' poses.
 */
public class AstrosFactory
{
	public AstroData[] astros;

	public int MatrixServer_baseTotalCount;

	public int[] MatrixServer_baseStarId;

	// The pose of each astro id, which the listener moves under its sounds in space.
	public AstroPose[] astroPoses;

	public AstroData this[int astroId]
	{
		get
		{
			return this.astros[astroId];
		}
		set
		{
			this.astros[astroId] = value;
		}
	}

	public int Length
	{
		get
		{
			return this.astros.Length;
		}
	}

	public static implicit operator AstroData[](AstrosFactory factory)
	{
		return (factory != null) ? factory.astros : null;
	}

	public static implicit operator AstrosFactory(AstroData[] astros)
	{
		return (astros != null) ? new AstrosFactory { astros = astros } : null;
	}
}
