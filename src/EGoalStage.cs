public enum EGoalStage
{
	Disabled,
	Enabled,
	Ignored,
	Completed
}
