/*
 * Converts between DateTime and raw tick counts, where one second is 10,000,000 ticks, and formats
 * a seconds count as days:hours:minutes:seconds.
 */
using System;
using System.Runtime.CompilerServices;

public static class TimeParser
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static long DateTimeToTicks(DateTime dt, float seconds_offset)
    {
        return dt.Ticks + (long)(10000000 * seconds_offset);
    }
    /// <summary>
    /// Shifts by the local offset from UTC, computed in float, so at UTC+9 the added offset is
    /// 32400 seconds.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static long DateTimeToTicks(DateTime dt)
    {
        return dt.Ticks + (long)(10000000 * (float)DateTime.Now.Subtract(DateTime.UtcNow).TotalSeconds);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DateTime TicksToDateTime(long ticks)
    {
        return new DateTime(ticks);
    }

    /// <summary>
    /// 90061 seconds gives "1:01:01:01", and the days field is not zero-padded.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string SecondsToTimeSpanStr(float sceconds)
    {
        return string.Format("{0}:{1:00}:{2:00}:{3:00}", (int)sceconds / 60 / 60 / 24, (int)sceconds / 60 / 60 % 24, (int)sceconds / 60 % 60, (int)sceconds % 60);
    }
}
