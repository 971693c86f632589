// The statistics plan of a Dyson sphere chart: the star whose sphere it follows (ids from 1; 0: none).
public class DysonSphereStatPlan : StatPlan
{
	public int trackingStarId;

	public int trackingDysonSphereId;
}
