/// <summary>
/// Four leaderboard kinds, with ClusterGeneration as the zero default.
/// </summary>
public enum ELeaderboardType
{
	ClusterGeneration,
	PowerConsumption,
	SolarSail,
	UniverseMatrix
}
