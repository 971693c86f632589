/*
 * Holds static RAIL user, factory and player references shared by all code, plus a serialized
 * achievement manager.
 */
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;
using rail;

public class RAILX : MonoBehaviour
{
    public static RAILX instance;
    public static RailID userId;
    public static IRailFactory railFactory;
    public static IRailPlayer railPlayer;

    [SerializeField]
    public RailAchievementManager achievementManager;
}
