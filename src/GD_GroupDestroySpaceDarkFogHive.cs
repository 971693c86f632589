/*
 * Group determinator for two combat proto ids. It passes the patch check only when the star's
 * relay is weak and no planet of the star holds an enemy of the goal's model index. The model
 * index is parsed from the goal's patch string at init. Other proto ids always pass.
 */
using System.Collections.Generic;
using UnityEngine;

public class GD_GroupDestroySpaceDarkFogHive : GD_Group
{
    public int modelIndex;
    public int count;
    public int statLevel;
    public override bool OnInit()
    {
        modelIndex = goalData.patch.ToInt();
        count = 0;
        statLevel = 0;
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
            case ELGS._Group_X_Combat_X_Advanced_Combat_X_Destroy_All_Star_Blackfog_Hives:
                return CheckKillState();
            case ELGS._Group_X_Combat_X_Planetary_Defense_X_Eliminate_All_Star_Relay_Bases:
                return CheckKillState();
        }
        return true;
    }

    public bool CheckKillState()
    {
        GameMain gameMain = GameMain.instance;
        if (gameMain == null)
        {
            return false;
        }
        StarData starData = goalSystem.starData;
        if (starData == null)
        {
            return false;
        }
        // Dyson spheres are indexed by the star index; a null sphere fails the check.
        DysonSphere dysonSphere = GameMain.data.dysonSpheres[starData.index];
        if (dysonSphere == null)
        {
            return false;
        }
        Dictionary<int, DFRelayState> relayStates = dysonSphere.relayStates;
        lock (relayStates)
        {
            // The relay entry is keyed by the star's planet count, and is read and updated under
            // the dictionary's lock.
            if (dysonSphere.relayStates.ContainsKey(starData.planetCount))
            {
                DFRelayState dfrelayState = dysonSphere.relayStates[starData.planetCount];
                dfrelayState.UpdateQuadState();
                // Solar energy of 0.25 or more fails the check and queues the key planetCount +
                // index. Example: 5 planets at star index 2 give key 7.
                if (dfrelayState.solarEnergy >= 0.25f)
                {
                    goalSystem.patchUpdateDict.TryAdd(starData.planetCount + starData.index, 0);
                    return false;
                }
            }
        }
        PlanetData[] planets = starData.planets;
        foreach (PlanetData planetData in planets)
        {
            // Planets without a factory or without layersIdBased data are skipped.
            if (planetData != null && planetData.factory != null && planetData.data.layersIdBased != null)
            {
                PlanetFactory factory = planetData.factory;
                if (factory != null && factory.enemyCount > 0)
                {
                    // Enemy ids run from 1 up to enemyCursor. A pool slot counts only when its id
                    // matches its index, and a single match of modelIndex fails the whole check.
                    for (int enemyId = 1; enemyId < factory.enemyCursor; enemyId++)
                    {
                        if (factory.enemySystem.pool[enemyId].id == enemyId && factory.enemySystem.pool[enemyId].modelIndex == modelIndex) return false;
                    }
                }
            }
        }
        // The check passes when no relay is strong and no planet holds a matching enemy.
        return true;
    }
}
