/*
 * Group determinator for the Dyson swarm goal, judged from the goal logic's node counts and the
 * power of all Dyson spheres. OnInit seeds customData, sets star sync, caches power targets from
 * the second entry of each parameter set and resets progress to 0. The patch check and
 * OnDetermineIgnore1 both test the node count against 576000. OnDetermineIgnore2 compares the
 * monopoly node count with the summed sphere power.
 */
using System;

public class GD_GroupDysonSwarm : GD_Group
{
    public long genPower;
    public long genPower2;
    public override bool OnInit()
    {
        goalData.customData = 0.0000001;
        goalData.customSyncStars = true;
        genPower = Convert.ToInt64(goalData.parameters[1]);
        genPower2 = Convert.ToInt64(goalData.parameters2[1]);
        goalData.progress = 0;
        return true;
    }

    public override void OnFree()
    {
        { }
    }

    public override bool OnPatchDetermine()
    {
        switch (goalData.protoId)
        {
            // Only the swarm's own proto id can pass, and only at 576000 nodes or more; every
            // other id fails.
            case ELGS.EGD_GroupDysonSwarm:
                if (goalLogic.dysonNodeNum >= 576000) // 达到最大光子收集量
                {
                    return true;
                }
                return false;
            default:
                break;
        }
        return false;
    }

    public override void OnGameTick(long time)
    {
        Determine();
    }

    public override bool OnDetermineIgnore1()
    {
        return goalLogic.dysonNodeNum >= 576000;
    }

    public override bool OnDetermineIgnore2()
    {
        return goalLogic.dysonMonopolyNodeNum >= GetDysonSphereMaxGenPower();
    }

    /// <summary>
    /// Sums index 1 of each sphere's toSpaceRealtimePowerRecord, skipping null spheres and null
    /// statistics. No running game gives 0, and so does an empty array.
    /// </summary>
    public long GetDysonSphereMaxGenPower()
    {
        GameMain gameMain = GameMain.instance;
        if (gameMain == null)
        {
            return 0L;
        }
        DysonSphere[] dysonSpheres = GameMain.data.dysonSpheres;
        long num = 0;
        for (int i = 0; i < dysonSpheres.Length; i++)
        {
            if (dysonSpheres[i] != null && dysonSpheres[i].productionStats != null)
            {
                num += dysonSpheres[i].productionStats.toSpaceRealtimePowerRecord[1];
            }
        }
        return num;
    }
}
