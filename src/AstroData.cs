/*
 * One entry of the galaxy's astro table, indexed by astro id: a star (id * 100) or one of its
 * planets (star id * 100 + planet number). Empty slots keep type None.
 */
public class AstroData
{
	public int astroId;

	public EAstroType type;

	public VectorLF3 uPos;

	/// <summary>
	/// The planet of a planet entry; null for a star entry.
	/// </summary>
	public PlanetData planet;

	public PrefabDesc prefabDesc;

	// Its position in the universe (uPos).
	public VectorLF3 uPosition
	{
		get
		{
			return this.uPos;
		}
	}

	// The logistics of the planet's factory (none for a star or a planet without a factory).
	public PlanetTransport transport
	{
		get
		{
			return this.planet?.factory?.transport;
		}
	}
}
