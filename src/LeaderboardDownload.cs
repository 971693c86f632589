/*
 * Keeps the state of a Steam leaderboard download: Steamworks.NET CallResult handles for the find
 * call and the score range download, the found leaderboard handle, and progress fields for index,
 * batch size, name, type and score range. The class has no methods. leaderboard_found and
 * leaderboard are [NonSerialized], so Unity does not save them and they start at their defaults.
 */
using System;
using Steamworks;
using UnityEngine;

public class LeaderboardDownload : MonoBehaviour
{
	public CallResult<LeaderboardFindResult_t> findCR;

	public CallResult<LeaderboardScoresDownloaded_t> rangeDlCR;

	[NonSerialized]
	public bool leaderboard_found;

	[NonSerialized]
	public SteamLeaderboard_t leaderboard;

	public ELeaderboardType leaderboardType;

	public int entriesCount;

	public int downloadingIndex;

	public int onceDownloadCount;

	public string downloadingName;

	public ELeaderboardType downloadingType;

	public long lowTotalScore;

	public long highTotalScore;

	public bool downloading;

	public bool finding;

	public class DownloadLeaderboardEntry
	{
		public int score;

		public int[] detail;
	}
}
