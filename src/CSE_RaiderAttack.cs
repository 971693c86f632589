/*
 * Spawns four raider frigates near the player's current planet when the scene initialises, and
 * removes hive fleets when the scene is destroyed. _OnInit runs the base initialisation first and
 * then CreateUnits. CreateUnits works out the planet, sector, star, hive and factory from the
 * player's planet id and keeps them in fields. _OnDestroy runs the base teardown and then
 * RemoveUnits, which reads the sector stored by CreateUnits, so the scene must be initialised
 * before it is destroyed. Every lifecycle override switches the component off while the base step
 * runs, then puts back the enabled state it had before.
 */
using GALRIDOR;
using System.Collections.Generic;
using UnityEngine;

public class CSE_RaiderAttack : CutsceneExecutor
{
    [Header("Others")]
    public Transform[] raiderPoses;
    public float alt;
    public float shootTime;
    public bool shooted;
    public SpaceSector sector;
    public StarData star;
    public PlanetData planet;
    public PlanetFactory factory;
    public List<int> radierList;

    public override void _OnCreate()
    {
        bool __enable = base.enabled;
        base.enabled = false;
        base._OnCreate();

        base.enabled = __enable;
    }

    public override void _OnDestroy()
    {
        bool __enable = base.enabled;
        base.enabled = false;
        base._OnDestroy();

        this.RemoveUnits();

        base.enabled = __enable;
    }

    public override bool _OnInit()
    {
        bool __enable = base.enabled;
        base.enabled = false;

        base._OnInit();

        this.CreateUnits();

        base.enabled = __enable;

        return true;
    }

    public override void _OnFree()
    {
        bool __enable = base.enabled;
        base.enabled = false;
        base._OnFree();

        base.enabled = __enable;

    }

    public override void _OnOpen()
    {
        bool __enable = base.enabled;
        base.enabled = false;
        base._OnOpen();

        base.enabled = __enable;
    }

    public override void _OnClose()
    {
        bool __enable = base.enabled;
        base.enabled = false;
        base._OnClose();

        base.enabled = __enable;
    }

    public override void _OnUpdate()
    {
        base._OnUpdate();
    }

    public override void _OnLateUpdate()
    {
        base._OnLateUpdate();
    }

    public void CreateUnits()
    {
        this.planet = GameMain.galaxy.PlanetById(GameMain.data.mainPlayer.uPlanetId);
        // Integer division drops the low digits. A planet id of 103 gives 103 / 100000 * 100000 =
        // 0, so every id below 100000 reads astroPoses[0].
        this.sector = GameMain.galaxy.astroPoses[planet.id / 100000 * 100000].uPos.ToSec3();
        // With the same id, 103 / 100 = 1, which picks star 1.
        this.star = GameMain.galaxy.StarById(planet.id / 100);
        this.planet = GameMain.galaxy.PlanetById(planet.id);

        EnemyDFHiveSystem hive = GameMain.space.GetHiveOf(sector.id, true);
        this.factory = planet.factory;

        // Only the relay's first fleet is flagged, and this happens in the same call, before the
        // frigates are added.
        DFGFleet dFGFleet = hive.dfgRelay.dfgFleets[0];
        dFGFleet.callShipThisFrame = true;

        for (int i = 0; i < 1; i++)
        {
            // The four frigates go to the corners (±2048, 0, ±2048), and the id that each
            // AddFrigate returns is appended to radierList.
            radierList.Add(hive.AddFrigate(sector.id, new VectorLF3(2048f, 0f, -2048f), Quaternion.identity, true));
            radierList.Add(hive.AddFrigate(sector.id, new VectorLF3(-2048f, 0f, -2048f), Quaternion.identity, true));
            radierList.Add(hive.AddFrigate(sector.id, new VectorLF3(2048f, 0f, 2048f), Quaternion.identity, true));
            radierList.Add(hive.AddFrigate(sector.id, new VectorLF3(-2048f, 0f, 2048f), Quaternion.identity, true));
        }
    }

    public void RemoveUnits()
    {
        // The sector comes from CreateUnits, so this must run after _OnInit.
        EnemyDFHiveSystem hive = GameMain.space.GetHiveOf(sector.id, true);
        // Each tinder fleet of the hive is visited. Its linked fleets are removed by id, skipping
        // slots whose id is 0.
        foreach (StarFleet dfFleet in hive.dfTinders)
        {
            if (dfFleet.otherFleets != null)
            {
                for (int i = 0; i < dfFleet.otherFleets.Length; i++)
                {
                    if (dfFleet.otherFleets[i].fleetId != 0)
                    {
                        hive.RemoveUnit(dfFleet.otherFleets[i].fleetId);
                    }
                }
            }
            if (dfFleet.ownFleet.dfGroundUnits != null)
            {
                int ss;
                int gg;
                // Hitpoints are touched only when pointPos.z is above 0. Otherwise the own fleet
                // is removed straight away.
                if ((ss = dfFleet.ownFleet.dfGroundUnits.pointPos.z) > 0)
                {
                    // gg scales 1421 by the frame time relative to 1/60 s. At 60 frames per second
                    // gg = 1421, and at 30 it is 2842, so the number of units visited follows the
                    // frame length.
                    gg = (int)(1421 * Time.deltaTime / 0.016666667f);

                    // Only the first min(c, gg) entries of units[1] are visited, and any of them
                    // above 1 hitpoint is lowered to 1.
                    int min = Mathf.Min(dfFleet.ownFleet.dfGroundUnits.c, gg);
                    for (int j = 0; j < min; j++)
                    {
                        if (dfFleet.ownFleet.dfGroundUnits.units[1][j].hitpoint > 1) dfFleet.ownFleet.dfGroundUnits.units[1][j].hitpoint = 1;
                    }
                }

                // The own fleet is removed whether or not its units were visited above.
                hive.RemoveUnit(dfFleet.ownFleet.fleetId);
            }
        }
    }
}
