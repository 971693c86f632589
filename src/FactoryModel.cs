public class FactoryModel
{
	// Which speed figure the charts show (RollingStat's SPEED_ORIGIN or SPEED_ORIGIN_DELAY).
	public static string rawRollingStatSpeedOriginString = RollingStat<long>.SPEED_ORIGIN;

	// The field generators' shields are drawn.
	public bool showFieldGen;
}
