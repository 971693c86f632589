/*
 * Holds a current achievement id and a progress value. Debug refers to UnityEngine.Debug.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

public class TestPlatformAchievement : MonoBehaviour
{
    public int curAchievementId;
    public int progressValue;
}
