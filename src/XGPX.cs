/*
 * Keeps a static instance reference and a static ulong user ID, plus a serialized
 * XGPAchievementManager reference.
 */
using UnityEngine;
using XGamingRuntime;
using XGamingRuntime.Interop;
using XGamingRuntime.SDK;
using XGamingRuntime.SDK.XBL;
using XGamingRuntime.SDK.Player;
using UnityEngine.Video;
using UnityEngine.UI;

public class XGPX : MonoBehaviour
{
    public static XGPX instance;
    public static ulong userId;
    
    [SerializeField]
    public XGPAchievementManager achievementManager;
}
