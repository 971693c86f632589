/// <summary>
/// The settings of a game shared over the network: the time the server's game was born (ticks of
/// DateTime in milliseconds; 0 for a game of one's own).
/// </summary>
public class ClusterGameConfig
{
	public long serverNetBirthTime;
}
