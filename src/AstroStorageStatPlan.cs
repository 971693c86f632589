// The storage of one item on a planet or a star: the astro and the item the plan follows.
[Generic(6, "星球仓储统计项")]
public class AstroStorageStatPlan : StatPlan
{
	public int trackingAstroId;

	public int trackingItemId;

	// Whether the plan follows one planet (not a star's planets).
	public bool singleAstro;
}
