/// <summary>
/// Four goal panel states, with None as 0 and the default value.
/// </summary>
public enum EUIGoalPanelState
{
	None,
	Close,
	Collapse,
	Expand
}
