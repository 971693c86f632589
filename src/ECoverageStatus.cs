// How much of a consumer's demand its network covers.
public enum ECoverageStatus
{
	FULL
}
