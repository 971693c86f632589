/*
 * Helpers for objects built at run time. Destroy removes an engine object the way the running game
 * does (at the end of the frame) and, outside play mode, at once, since no frame would come to
 * remove it; a null or already destroyed object is left alone.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public static class BuildUtility
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Destroy(Object obj)
    {
        if(obj == null) return;
        if(Application.isPlaying) {
            Object.Destroy(obj);
        } else {
            Object.DestroyImmediate(obj);
        }
    }
}
