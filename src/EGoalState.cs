/// <summary>
/// Two goal states: _RESERVE_ takes value 0, so Success is 1.
/// </summary>
public enum EGoalState
{
	_RESERVE_,
	Success
}
