/*
 * Holds the Steam find and upload call results, the found leaderboard handle and its flag, and an
 * upload timer.
 */
using System;
using Steamworks;
using UnityEngine;

public class SteamLeaderboardManager_SolarSail : MonoBehaviour
{
    public static readonly string LEADERBOARD_NAME;
    public CallResult<LeaderboardScoreUploaded_t> uploadCR;
    public CallResult<LeaderboardFindResult_t> findCR;
    [NonSerialized] public bool leaderboard_found;
    [NonSerialized] public SteamLeaderboard_t leaderboard;
    public float timeSinceLastUpload;
    /// <summary>
    /// A const, so the 60f value is copied into every reading site at compile time.
    /// </summary>
    public const float kUploadTimeInterval = 60f;
}
