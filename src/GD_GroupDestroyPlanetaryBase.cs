/*
 * Group determinator for three combat proto ids. It passes the patch check only when the goal's
 * planet has no relay with strong solar energy and no enemies of the watched kind. CheckKillState
 * needs the game, the planet, the planet's factory and the star's Dyson sphere, and fails when any
 * of them is missing. Other proto ids always pass.
 */
using System.Collections.Generic;

public class GD_GroupDestroyPlanetaryBase : GD_Group
{
    public int modelIndexPatch;
    public int countPatch;
    public int statLevelPatch;
    public override bool OnInit()
    {
        modelIndexPatch = goalData.patch.ToInt();
        countPatch = 0;
        statLevelPatch = 0;
        return true;
    }

    public override void OnFree()
    {
        return;
    }

    public override bool OnPatchDetermine()
    {
        switch (goalData.protoId)
        {
            case ELGS._Group_X_Combat_X_Advanced_Combat_X_Eliminate_All_Plane_Matrix_Bases:
                return CheckKillState();
            case ELGS._Group_X_Combat_X_Combat_Training_X_Eliminate_Plane_Energy_Battle_Base:
                return CheckKillState();
            case ELGS._Group_X_Combat_X_Planetary_Defense_X_Eliminate_All_Plane_Relay_Bases:
                return CheckKillState();
            default:
                return true;
        }
    }

    public bool CheckKillState()
    {
        GameMain gameMain = GameMain.instance;
        if (gameMain == null)
        {
            return false;
        }
        PlanetData planet = goalSystem.starData.GetPlanet(goalData.planetId);
        PlanetFactory factory = planet?.factory;
        if (planet == null || factory == null)
        {
            return false;
        }
        // Dyson spheres are indexed by the star index of the planet.
        DysonSphere dysonSphere = GameMain.data.dysonSpheres[planet.star.index];
        if (dysonSphere == null)
        {
            return false;
        }
        Dictionary<int, DFRelayState> relayStates = dysonSphere.relayStates;
        // The relay entry is read and updated while the dictionary's lock is held.
        lock (relayStates)
        {
            if (dysonSphere.relayStates.ContainsKey(planet.id))
            {
                DFRelayState dfrelayState = dysonSphere.relayStates[planet.id];
                dfrelayState.UpdateQuadState();
                // Solar energy of 0.25 or more fails the check and queues the planet id in
                // patchUpdateDict. TryAdd leaves an existing entry unchanged.
                if (dfrelayState.solarEnergy >= 0.25f)
                {
                    goalSystem.patchUpdateDict.TryAdd(planet.id, 0);
                    return false;
                }
            }
        }
        // A factory with no entities counts as cleared, without counting enemies.
        if (factory.entityCount <= 0)
        {
            return true;
        }
        // Enemies are counted by the id parsed from message text 2; a count of zero passes.
        int count = goalLogic.CountSpecificEnemyAtPlanet(broadcastMessageParams[2].ToInt());
        return count == 0;
    }
}
