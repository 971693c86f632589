// The state of the power network a consumer reports.
public enum ENetworkStatus
{
	NORMAL,
	GENERATING
}
