public enum EGoalLevel
{
	None,
	Off,
	Key,
	Full,
	// The plain goal, the lowest of the preset ones (the games above it play for a goal).
	Normal = EGoalLevel.Off,
	// A goal that needs a higher tech level.
	HigherTech = 4
}
