/*
 * The game's mouse cursor: visible shows or hides it (the hardware cursor underneath).
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public static class DSPCursor
{
    public static bool visible
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return Cursor.visible;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            Cursor.visible = value;
        }
    }
}
