public enum EGoalLevel
{
	None,
	Off,
	Key,
	Full
}
