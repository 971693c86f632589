/*
 * Exposes one static StandaloneManager reference shared by all its instances.
 */
using System.Collections.Concurrent;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

public class StandaloneManager : MonoBehaviour
{
    public static StandaloneManager instance;
}
