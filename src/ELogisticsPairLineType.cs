/// <summary>
/// Five logistics pair line kinds, with None as the zero default.
/// </summary>
public enum ELogisticsPairLineType
{
	None,
	LocalLogistics,
	RemoteLogisticsLocalSegment,
	RemoteLogisticsSinglePair,
	RemoteLogisticsRemoteSegment
}
