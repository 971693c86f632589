public enum ERemoteRoutePriority
{
	Ignore = 1,
	Prioritize,
	Only,
	Designated,
	// The test of ship routes starts with it.
	UpOnlyUrgent
}
