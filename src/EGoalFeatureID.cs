/// <summary>
/// Four goal feature IDs, with None as the zero default.
/// </summary>
public enum EGoalFeatureID
{
	None,
	OpenUIReplicator,
	OpenUITech,
	OpenUITechUpgradePanel
}
