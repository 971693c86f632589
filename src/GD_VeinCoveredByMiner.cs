/*
 * Determinator that tracks which veins a foundation pool's miners cover on the target planet,
 * storing the result in a VeinCoveredState on the goal's customData. OnInit maps zero product ids
 * to -1 and reads needWorking. Each tick, Determine queues the goal, refreshes the covered
 * conditions and cells, and writes a hint text into message slot 1. ComputeCompleteState then
 * completes the goal when every listed product is covered.
 */
using UnityEngine;

public class GD_VeinCoveredByMiner : GoalDeterminator
{
    public long[] veinProductIds;
    public bool needWorking;
    public override bool OnInit()
    {
        // Every parameter is taken as a vein product id, including index 4, which also sets
        // needWorking.
        veinProductIds = new long[goalData.parameters.Length];
        for (int i = 0; i < goalData.parameters.Length; i++)
        {
            long num = goalData.parameters[i];
            veinProductIds[i] = num == 0L ? -1L : num;
        }
        // needWorking is true when parameters[4] is 0, so at least five parameters are needed.
        needWorking = (goalData.parameters[4] == 0);
        // customData gets a fresh state on each init; Determine and ComputeCompleteState cast it
        // back to VeinCoveredState.
        goalData.customData = new VeinCoveredState();
        goalData.customSyncPlanet = true;
        return true;
    }
    public override void OnFree()
    {
        veinProductIds = null;
    }

    public override void OnGameTick(long gameTick)
    {
        Determine();
    }

    public override void Determine()
    {
        // An Incomplete goal moves straight to Queued without raising the stage event, which lets
        // ComputeCompleteState act on it.
        if (goalData.curStage == EGoalStage.Incomplete)
        {
            goalData.curStage = EGoalStage.Queued;
        }
        VeinCoveredState patchData = (VeinCoveredState)goalData.customData;
        GameMain gameMain = GameMain.instance;
        if (gameMain == null)
        {
            // Without a running game, the state is reset to all false with zero cells.
            patchData.currentCoveredConditions = new bool[veinProductIds.Length];
            patchData.currentCells = 0;
            return;
        }
        ushort factoryLocalPlanetId = goalSystem.targetPlanetData.factoryLocalPlanetId;
        // Without a pool or a local planet id, the state keeps its last values and completion is
        // judged on them.
        if (goalSystem.foundationPoolId > 0 && factoryLocalPlanetId > 0)
        {
            patchData.currentCoveredConditions = goalLogic.GetCoveredVein(goalSystem.foundationPoolId, goalSystem.gameData.factories[factoryLocalPlanetId].factorySystem, false);
            patchData.currentCells = goalLogic.GetCoveredCells(goalSystem.foundationPoolId, goalSystem.gameData.factories[factoryLocalPlanetId].factorySystem, false, true);
            if (patchData.currentCoveredConditions.Length > 0)
            {
                bool flag = false;
                for (int i = 0; i < veinProductIds.Length; i++)
                {
                    // The first listed product with a working miner sets the first hint and stops
                    // the scan.
                    if (veinProductIds[i] > 0 && goalLogic.IsMinerWorking(veinProductIds[i]))
                    {
                        flag = true;
                        broadcastMessageParams[1] = $"<color=#FFD700> RightAltClick</color>";
                        break;
                    }
                }
                if (!flag)
                {
                    // Otherwise, the first listed product missing from the planet's vein products
                    // sets the second hint.
                    for (int j = 0; j < veinProductIds.Length; j++)
                    {
                        if (veinProductIds[j] > 0 && !IsContentVein((int)veinProductIds[j]))
                        {
                            broadcastMessageParams[1] = $"<color=#BC29D5> RightClick</color>";
                            break;
                        }
                    }
                }
            }
            else
            {
                // An empty result is replaced by all-false conditions, one per product.
                patchData.currentCoveredConditions = new bool[veinProductIds.Length];
            }
        }
        ComputeCompleteState();
    }

    public bool IsContentVein(int veinProductId)
    {
        if (veinProductId <= 0)
        {
            return false;
        }

        // Scans the vein product list of the goal's planet for the id.
        for (int i = 0; i < goalSystem.planetVeinProducts[goalData.planetId].Length; i++)
        {
            if (veinProductId == goalSystem.planetVeinProducts[goalData.planetId][i])
            {
                return true;
            }
        }
        return false;
    }

    // The goal is complete once a miner covers a vein of every product it names.
    public void ComputeCompleteState()
    {
        VeinCoveredState patchData = (VeinCoveredState)goalData.customData;
        if (patchData.currentCoveredConditions == null || goalData.curStage != EGoalStage.Queued)
        {
            return;
        }
        // Compares only up to the shorter of the two arrays. Example: three products with two
        // conditions leave the third product unchecked.
        for (int i = 0; i < veinProductIds.Length && i < patchData.currentCoveredConditions.Length; i++)
        {
            if (veinProductIds[i] > 0 && !patchData.currentCoveredConditions[i])
            {
                return;
            }
        }
        Complete();
    }
}
