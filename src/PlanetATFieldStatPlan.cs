// The shield of a planet: the star and the planet the plan follows.
[Generic(12, "行星护盾统计项")]
public class PlanetATFieldStatPlan : StatPlan
{
	public int trackingStarId;

	public int trackingPlanetId;

	// filters[0] is the planet's id (its star's id times 100 and its number).
	public override void OnInit()
	{
		if (this.filters != null && this.filters.Length > 0)
		{
			this.trackingPlanetId = this.filters[0];
			this.trackingStarId = this.trackingPlanetId / 100;
		}
	}

	/// <summary>
	/// The shield of the plan's planet: null while the planet has no factory or no field.
	/// </summary>
	public PlanetATField GetField()
	{
		PlanetFactory factory = this.gameData.galaxy.PlanetById(this.trackingPlanetId)?.factory;
		if (factory == null || factory.defenseSystem.fPool.Length <= factory.planet.index + 1)
		{
			return null;
		}
		return factory.defenseSystem.fPool[factory.planet.index + 1];
	}
}
