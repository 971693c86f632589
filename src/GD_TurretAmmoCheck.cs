/*
 * Determinator that scans both storages of the first factory. It marks each tracked ammo id it
 * finds with 1 in goalLogic.turretAmmoList and adds the counts of item 6006 to
 * reconstructionBoosterCount. It ignores the goal when there are no factories.
 */
using System.Linq;
using UnityEngine;

public class GD_TurretAmmoCheck : GoalDeterminator
{
    public override bool OnInit()
    {
        return true;
    }

    public override void OnGameTick(long gameTick)
    {
        Determine();
    }

    public override void Determine()
    {
        GameMain gameMain = GameMain.instance;
        if (gameMain == null)
        {
            return;
        }

        PlanetFactory[] factories = GameMain.data.factories;
        bool flag = factories.Length > 0;
        if (flag)
        {
            // Only factories[0] is read. Its factory storage and its defense storage are scanned
            // the same way.
            StorageComponent storage = factories[0].factoryStorage.storage;
            StorageComponent storage2 = factories[0].defenseSystem.storage;
            bool flag2 = storage != null;
            if (flag2)
            {
                // Keys are copied to an array first, so the list is not enumerated while it is
                // being written.
                int[] curIds = goalLogic.turretAmmoList.Select(i => i.Key).ToArray();

                for (int i = 0; i < storage.grids.Length; ++i)
                {
                    for (int j = 0; j < curIds.Length; ++j)
                    {
                        if (storage.grids[i].itemId == curIds[j])
                        {
                            // Marks are only ever set to 1 here, never cleared.
                            goalLogic.turretAmmoList[curIds[j]] = 1;
                        }
                    }
                    if (storage.grids[i].itemId == 6006)
                    {
                        // Counts are added to the running total, which this method never resets.
                        goalLogic.reconstructionBoosterCount += storage.grids[i].count;
                    }
                }
            }
            if (storage2 != null)
            {
                int[] curIds = goalLogic.turretAmmoList.Select(i => i.Key).ToArray();

                StorageComponent.GRID[] grids = storage2.grids;
                for (int i = 0; i < grids.Length; i++)
                {
                    for (int j = 0; j < curIds.Length; j++)
                    {
                        if (grids[i].itemId == curIds[j])
                        {
                            goalLogic.turretAmmoList[curIds[j]] = 1;
                        }
                    }
                    if (grids[i].itemId == 6006)
                    {
                        goalLogic.reconstructionBoosterCount += grids[i].count;
                    }
                }
            }
        }
        else
        {
            // Ignore is the only stage change this determinator makes.
            Ignore();
        }
    }
}
