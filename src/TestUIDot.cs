/*
 * Holds a dot prefab, gap and vein settings with two integer constants, and five background
 * sprites, and offers Random Dots and Resize Title as Inspector context-menu commands.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class TestUIDot : MonoBehaviour
{
    public GameObject dotPrefab;

    public int gap;

    public int vein;

    public int veinCount;

    public const int maxVeinCount = 30;

    public const int maxVein = 15;

    public Sprite bg1;

    public Sprite bg2;

    public Sprite bg3;

    public Sprite bg4;

    public Sprite bg5;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Random Dots")]
    public void RandomDots()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Resize Title")]
    public void ResizeTitle()
    {
    }
}
