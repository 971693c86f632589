public enum ERemoteRoutePriority
{
	Ignore = 1,
	Prioritize,
	Only,
	Designated
}
