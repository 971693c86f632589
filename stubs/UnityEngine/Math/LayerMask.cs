// Part of the stand-in for the Unity engine: UnityEngine.LayerMask, a bit mask of the 32 layers, and the layer names.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        int m_Mask;

        // Unity's built-in layers; there are no project settings here, so any other name gets the next free
        // user layer (8..31) the first time it is asked for, and keeps it for the rest of the run.
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
            null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
            null, null, null, null, null, null, null, null };
        static readonly Dictionary<string, int> byName = new Dictionary<string, int>();
        static readonly object gate = new object();

        public int value { get => m_Mask; set => m_Mask = value; }

        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

        public static string LayerToName(int layer)
        {
            if (layer < 0 || layer > 31) return "";
            lock (gate) return names[layer] ?? "";
        }

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            lock (gate)
            {
                if (byName.Count == 0)
                    for (int i = 0; i < 32; i++) if (names[i] != null) byName[names[i]] = i;
                if (byName.TryGetValue(layerName, out int layer)) return layer;
                for (int i = 8; i < 32; i++)
                    if (names[i] == null) { names[i] = layerName; byName[layerName] = i; return i; }
                return -1;
            }
        }

        public static int GetMask(params string[] layerNames)
        {
            if (layerNames == null) return 0;
            int mask = 0;
            foreach (string n in layerNames)
            {
                int layer = NameToLayer(n);
                if (layer != -1) mask |= 1 << layer;
            }
            return mask;
        }
    }
}
