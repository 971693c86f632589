/*
 * Holds only inspector-set switches: an active flag, a GUI skin, debug toggles grouped under one
 * header, and a cargo path index.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class GameDebug : MonoBehaviour
{
    public bool active = false;
    public GUISkin debugSkin;

    [Header("调试系统选择")]
    public bool debugCargoContainer = false;
    public bool debugEntities = false;
    public bool debugTraffic = false;
    public bool debugCargoPathInScene = false;
    public bool debugPowerSystem = false;
    public int debugCargoPathIndex = 0;
}
