/*
 * Saved data for the mecha shield resist achievement: a timer and a history of resist values,
 * written and read in the same order.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

public class AchievementRuntimeData_MechaShieldResist : AchievementRuntimeData
{
    public int timer;
    public long[] historyResist;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Init(int _id)
    {
        base.Init(_id);
        Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Clear()
    {
        timer = 0;
        historyResist = new long[10];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Free()
    {
        id = -1;
        timer = 0;
        // Free keeps the array and zeroes it, so a later Import still has a buffer to fill.
        Array.Clear(historyResist, 0, historyResist.Length);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Export(BinaryWriter w)
    {
        base.Export(w);
        w.Write(timer);
        // With a null array only the timer is written; Import matches this by reading the count
        // only when its own array is non-null.
        if (historyResist != null)
        {
            int sum = historyResist.Length;
            w.Write(sum);
            for (int i = 0; i < sum; ++i)
                w.Write(historyResist[i]);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Import(BinaryReader r)
    {
        timer = r.ReadInt32();
        if (historyResist != null)
        {
            // The count comes from the stream and is not compared with the array, so a stored
            // count must fit the ten slots that Clear allocates.
            int a = r.ReadInt32();
            for (int i = 0; i < a; ++i)
                historyResist[i] = r.ReadInt64();
        }
    }
}
