// The shield of a planet: the star and the planet the plan follows.
[Generic(12, "行星护盾统计项")]
public class PlanetATFieldStatPlan : StatPlan
{
	public int trackingStarId;

	public int trackingPlanetId;
}
