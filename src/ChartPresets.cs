/*
 * Inspector component listing chart presets, each with a name, sizes, a UI prefab and a usage. It
 * also holds icon sprites, the preset index used by default and an integer count limit.
 */
using System;
using UnityEngine;

public class ChartPresets : MonoBehaviour
{
    public enum EUsage
    {
        None = 0,
        Dashboard = 1,
        Watch = 2
    }

    /// <summary>
    /// Serializable so Unity shows and saves each preset inside the presets array.
    /// </summary>
    [Serializable]
    public class Presets
    {
        public string name;
        public Vector2Int defaultSize;
        public Vector2Int minSize;
        public Vector2Int maxSize;
        public UIChart uiPrefab;
        public EUsage usage;
        public EStatPlanType ePlanType;
        public Sprite sprite;
    }

    public Presets[] presets;
    public Sprite[] iconSprites;
    public int defaultCreatePresetsIndex;
    public int chartExistMaxCount;
}
