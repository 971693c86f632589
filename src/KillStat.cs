/*
 * Keeps three integer arrays and a kill number. AddKillNumber adds a signed delta, and Reset
 * zeroes the number and every non-null array without changing any array's length.
 */
using System;

public class KillStat
{
    public int[] count;
    public int[] cursor;
    public int[] total;
    public int modelIndex;
    public int killNumber;

    public void AddKillNumber(int delta)
    {
        killNumber += delta;
    }

    public void Reset()
    {
        killNumber = 0;
        if (count != null)
            Array.Clear(count, 0, count.Length);
        if (cursor != null)
            Array.Clear(cursor, 0, cursor.Length);
        if (total != null)
            Array.Clear(total, 0, total.Length);
    }
}
