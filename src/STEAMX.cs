/*
 * Gathers the Steam app and user identifiers as statics, alongside serialized references to four
 * leaderboard managers, an achievement manager and a cloud-save manager.
 */
using Steamworks;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

public class STEAMX : MonoBehaviour
{
    /// <summary>
    /// Static, so every STEAMX component reads and writes this single reference.
    /// </summary>
    public static STEAMX instance;
    public static AppId_t mainAppId;
    public static CSteamID userId;

    [SerializeField]
    public SteamLeaderboardManager_ClusterGeneration leaderboard_cluster_generation;
    [SerializeField]
    public SteamLeaderboardManager_PowerConsumption leaderboard_power_consumption;
    [SerializeField]
    public SteamLeaderboardManager_SolarSail leaderboard_solar_sail;
    [SerializeField]
    public SteamLeaderboardManager_UniverseMatrix leaderboard_universe_matrix;
    [SerializeField]
    public SteamAchievementManager achievementManager;
    [SerializeField]
    public SteamCloudSaveManager cloudSaveManager;
}
