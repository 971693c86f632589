// The statistic of the game's history that a chart's product reads.
public enum EStatKey
{
	GameHistoryThroughput,
	GameHistoryCargoTravelFPS,
	GameHistoryTechSpeed
}
