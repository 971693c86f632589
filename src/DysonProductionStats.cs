// The power a Dyson sphere sends to space, recorded.
public class DysonProductionStats
{
	public long[] toSpaceRealtimePowerRecord;
}
