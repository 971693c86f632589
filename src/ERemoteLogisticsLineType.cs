/// <summary>
/// Remote logistics line kinds, where None is 0 and Both is 2.
/// </summary>
public enum ERemoteLogisticsLineType
{
	None,
	Only,
	Both
}
