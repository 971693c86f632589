/*
 * Keeps the Steam stats-received and stats-stored callbacks, the ready, error and dirty flags, a
 * list of outstanding achievement tasks and three float timers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SteamAchievementManager : MonoBehaviour
{
    public Steamworks.Callback<Steamworks.UserStatsReceived_t> statReceivedCallback;
    public Steamworks.Callback<Steamworks.UserStatsStored_t> statStoredCallback;
    public bool ready;
    public bool error;
    public List<AchievementTask> outstandingTasks;
    public bool dirty;
    public float timeSinceLastSubmit;
    public float timeSinceUpdateOneAchv;
    public float timeSinceLastResetAll;
}
