public enum EGoalStage
{
	Disabled,
	Enabled,
	Ignored,
	Completed,
	// The stages the goal determinators use: before the queue, waiting in it, and done.
	None = -3,
	Incomplete = -2,
	Queued = -1,
	Complete = EGoalStage.Completed,
	// The steps of the ship delivery goal: from landing the base to done.
	EGS_LandingBase = 4,
	EGS_Completed = 5
}
