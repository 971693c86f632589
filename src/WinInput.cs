/*
 * Reads live keyboard state through the Windows user32 GetAsyncKeyState call.
 */
using System.Runtime.InteropServices;
using System;
using System.Runtime.CompilerServices;

public static class WinInput
{
    [DllImport("user32.dll")]
    public static extern int GetAsyncKeyState(int vKey);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool GetKey(VKey vkey)
    {
        // True only when bit 31 of the returned state is set.
        return Convert.ToBoolean(GetAsyncKeyState((int)vkey) & 1 << 31);
    }
}
