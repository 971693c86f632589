// The transport of a planet or a star: the astro and the item the plan follows.
[Generic(5, "星球运输统计项")]
public class AstroTransportStatPlan : StatPlan
{
	public int trackingAstroId;

	public int trackingItemId;

	// Whether the plan follows one planet (not a star's planets).
	public bool singleAstro;

	// One transported item of the planet or star.
	public class StatData
	{
	}
}
