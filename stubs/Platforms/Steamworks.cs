// Stand-in for the Steamworks platform SDK (C# wrapper), used for sign-in, store, achievement, leaderboard and cloud-save services. Nothing is sent anywhere.
// Only the names the scripts use: they hold these types in fields and name them as type arguments; no call reaches the platform.

namespace Steamworks
{
	// A pending request's result slot; with no platform no request is ever made, so nothing is dispatched.
	public sealed class CallResult<T>
	{
	}

	// A registration for a platform notification; with no platform it never fires.
	public sealed class Callback<T>
	{
	}

	public struct AppId_t
	{
	}

	// The default value is the nil (invalid) user.
	public struct CSteamID
	{
	}

	// The default value is the invalid leaderboard handle.
	public struct SteamLeaderboard_t
	{
	}

	public struct LeaderboardFindResult_t
	{
	}

	public struct LeaderboardScoreUploaded_t
	{
	}

	public struct LeaderboardScoresDownloaded_t
	{
	}

	public struct UserStatsReceived_t
	{
	}

	public struct UserStatsStored_t
	{
	}
}
