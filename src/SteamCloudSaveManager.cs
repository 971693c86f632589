/*
 * Holds static read-only filename-prefix and extension strings, plus a writable static chunckSize.
 */
using Steamworks;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

public class SteamCloudSaveManager : MonoBehaviour
{
    public static readonly string PROPERTY_FILENAME_PRE;
    public static readonly string CLOUDSAVEEXT;
    public static int chunckSize;
}
