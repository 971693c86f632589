/*
 * Wraps the Windows winmm calls that raise and release the system timer resolution in
 * milliseconds. Each TimeBeginPeriod request should be matched by a TimeEndPeriod call with the
 * same value; both return the raw winmm result code.
 */
using System.Diagnostics;
using System.Numerics;
using System.Runtime.InteropServices;

using AOT;

using Debug = UnityEngine.Debug;
using System.Runtime.CompilerServices;

public static class TimingPrecision {
	[DllImport("winmm.dll", EntryPoint = "timeBeginPeriod")] public static extern uint timeBeginPeriod(uint uMilliseconds);
	[DllImport("winmm.dll", EntryPoint = "timeEndPeriod")] public static extern uint timeEndPeriod(uint uMilliseconds);
	[MethodImpl(MethodImplOptions.NoInlining)] public static uint TimeBeginPeriod(uint uMilliseconds) { return timeBeginPeriod(uMilliseconds); }
	
	[MethodImpl(MethodImplOptions.NoInlining)] public static uint TimeEndPeriod(uint uMilliseconds) { return timeEndPeriod(uMilliseconds); }
}
