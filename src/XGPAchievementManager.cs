/*
 * Holds one public list of outstanding AchievementTask entries and imports the XGamingRuntime SDK
 * namespaces.
 */
using System.Collections.Generic;
using UnityEngine;
using XGamingRuntime;
using XGamingRuntime.SDK;
using XGamingRuntime.SDK.XBL;
using UnityEngine.Video;
using UnityEngine.UI;

public class XGPAchievementManager : MonoBehaviour
{
    public List<AchievementTask> outstandingTasks;
}
