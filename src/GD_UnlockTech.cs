/*
 * Determinator that completes its goal once every tech listed in the goal's parameters is
 * unlocked, checking again on each tech unlock event.
 */
using UnityEngine;

public class GD_UnlockTech : GoalDeterminator
{
    public long[] techIds;

    public override bool OnInit()
    {
        techIds = new long[goalData.parameters.Length];
        for (int i = 0; i < goalData.parameters.Length; i++)
        {
            long num = goalData.parameters[i];
            // A zero entry becomes -1, which Determine skips as not a tech.
            bool flag = num == 0L;
            if (flag)
            {
                techIds[i] = -1L;
            }
            else
            {
                techIds[i] = num;
            }
        }
        return true;
    }
    public override void OnFree()
    {
        techIds = null;
    }

    public override void OnRegEvent()
    {
        GameHistoryData_SetTechUnlocked += OnUnlockTech;
    }

    public override void OnUnregEvent()
    {
        GameHistoryData_SetTechUnlocked -= OnUnlockTech;
    }

    /// <summary>
    /// The event arguments are not read; any unlock rechecks the whole list.
    /// </summary>
    public void OnUnlockTech(int _techId, int _level, bool _unlockedDirect)
    {
        Determine();
    }

    public override void Determine()
    {
        GameHistoryData history = GameMain.history;
        bool flag1 = true;
        // Stops at the first locked tech. Entries of 0 or less are skipped, so a list of only
        // zeros completes at once.
        for (int i = 0; i < techIds.Length; i++)
        {
            if (techIds[i] > 0)
            {
                bool flag2 = !history.TechUnlocked((int)techIds[i]);
                if (flag2)
                {
                    flag1 = false;
                    break;
                }
            }
        }
        bool flag = flag1;
        if (flag)
        {
            // Complete does nothing for a goal already Complete, so later unlocks raise no further
            // event.
            Complete();
        }
    }
}
