/// <summary>
/// The storage of one item on a planet or a star: filters[0] is the astro id (a star's is its id times
/// 100, a planet's the star's plus the planet's number), filters[1] the item id.
/// </summary>
[Generic(6, "星球仓储统计项")]
public class AstroStorageStatPlan : StatPlan
{
	public int trackingAstroId;

	public int trackingItemId;

	// Whether the plan follows one planet (not a star's planets).
	public bool singleAstro;

	public override void OnInit()
	{
		if (this.filters != null && this.filters.Length > 1)
		{
			this.trackingAstroId = this.filters[0];
			this.trackingItemId = this.filters[1];
			this.singleAstro = this.trackingAstroId % 100 != 0;
		}
	}

	// Whether the plan's astro holds the planet.
	public bool Covers(int planetId)
	{
		return this.singleAstro ? (planetId == this.trackingAstroId) : (planetId / 100 == this.trackingAstroId / 100);
	}

	/// <summary>
	/// The item held in the storages of the factories on the plan's astro.
	/// </summary>
	public long GetStorageCount()
	{
		long total = 0L;
		for (int i = 0; i < this.gameData.factoryCount; i++)
		{
			if (this.Covers(this.gameData.factories[i].planetId))
			{
				total += this.gameData.factories[i].entityStorage.count[this.trackingItemId];
			}
		}
		return total;
	}

	/// <summary>
	/// The item in the main player's package, while the player is on the plan's astro.
	/// </summary>
	public long GetPlayerCount()
	{
		PlanetData planet = this.gameData.localPlanet;
		if (planet == null || !this.Covers(planet.id))
		{
			return 0L;
		}
		return this.gameData.mainPlayer.package.GetItemCount(this.trackingItemId);
	}
}
