public struct PlanetId
{
	public int astroId;

	public PlanetId(int _astroId)
	{
		this.astroId = _astroId;
	}

	/// <summary>
	/// The display name of the planet with this astro id in the running galaxy; the id as a number
	/// when no such planet is found.
	/// </summary>
	public string displayName
	{
		get
		{
			PlanetData planet = (GameMain.galaxy != null) ? GameMain.galaxy.PlanetById(this.astroId) : null;
			if (planet != null)
			{
				return planet.displayName;
			}
			return this.astroId.ToString();
		}
	}
}
