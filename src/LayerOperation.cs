/*
 * Extension that sets a GameObject's layer and, when recursive is true, walks every descendant
 * depth-first through its transform children, giving each the same layer.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public static class LayerOperation
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetLayer(this GameObject obj, int layer, bool recursive = false)
    {
        obj.layer = layer;
        if (recursive)
        {
            foreach (Transform child in obj.transform)
            {
                child.gameObject.SetLayer(layer, true);
            }
        }
    }
}
