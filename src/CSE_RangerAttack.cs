/*
 * Spawns four rangers near the player's current planet when the scene initialises, and removes
 * hive fleets when it is destroyed. _OnInit runs the base initialisation and then CreateUnits,
 * which looks up the planet, sector, star, hive and factory from the player's planet id and keeps
 * them in fields. _OnOpen also puts the director's main camera back at zero local position and
 * identity rotation after the base open step. _OnDestroy runs the base teardown and then
 * RemoveUnits, which relies on the sector stored by CreateUnits. Every lifecycle override switches
 * the component off while the base step runs and then restores its previous enabled state.
 */
using GALRIDOR;
using System.Collections.Generic;
using UnityEngine;

public class CSE_RangerAttack : CutsceneExecutor
{
    [Header("Others")]
    public Transform[] rangerPoses;
    public AnimationCurve rangerAnimCurve;
    public float alt;
    public float[] shootTime;
    public bool[] shooted;
    public SpaceSector sector;
    public StarData star;
    public PlanetData planet;
    public PlanetFactory factory;
    public List<int> rangerList;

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

        // The camera is reset after the base open step, so it starts this scene exactly on its
        // parent's pose.
        director.mainCamera.transform.localPosition = Vector3.zero;
        director.mainCamera.transform.localRotation = Quaternion.identity;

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
        // Integer division keeps only the part of the id at or above 100000. Planet 205 gives 205
        // / 100000 * 100000 = 0, so astroPoses[0] is read.
        this.sector = GameMain.galaxy.astroPoses[planet.id / 100000 * 100000].uPos.ToSec3();
        // The same id gives 205 / 100 = 2, so star 2 is used.
        this.star = GameMain.galaxy.StarById(planet.id / 100);
        this.planet = GameMain.galaxy.PlanetById(planet.id);

        EnemyDFHiveSystem hive = GameMain.space.GetHiveOf(sector.id, true);
        this.factory = planet.factory;

        DFGFleet dFGFleet = hive.dfgRelay.dfgFleets[0];
        // Only the relay's first fleet has the flag set, and this comes before the rangers are
        // added.
        dFGFleet.callShipThisFrame = true;

        for (int i = 0; i < 1; i++)
        {
            // Each offset is a base vector scaled by 3. The first is (21, 16.44, 27.99). All four
            // share y = 16.44 and swap or negate 7 and 9.33 in x and z. The ids returned go into
            // rangerList.
            rangerList.Add(hive.AddRanger(sector.id, new VectorLF3(3f * 7f, 3f * 5.48f, 3f * 9.33f), Quaternion.identity, true));
            rangerList.Add(hive.AddRanger(sector.id, new VectorLF3(3f * -9.33f, 3f * 5.48f, 3f * -7f), Quaternion.identity, true));
            rangerList.Add(hive.AddRanger(sector.id, new VectorLF3(3f * 9.33f,  3f * 5.48f, 3f * 7f), Quaternion.identity, true));
            rangerList.Add(hive.AddRanger(sector.id, new VectorLF3(3f * -7f,    3f * 5.48f, 3f * -9.33f), Quaternion.identity, true));
        }
    }

    public void RemoveUnits()
    {
        // The sector field is only set by CreateUnits, so initialisation must have happened before
        // this runs.
        EnemyDFHiveSystem hive = GameMain.space.GetHiveOf(sector.id, true);
        // Every tinder fleet is visited. Linked fleets with a non-zero id are removed before the
        // fleet's own units are handled.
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
                // Units are capped only when pointPos.z is above 0. A fleet with ground units but
                // no positive z goes straight to removal.
                if ((ss = dfFleet.ownFleet.dfGroundUnits.pointPos.z) > 0)
                {
                    // The cap grows with frame time. With Time.deltaTime at 1/60 s it is 1421, and
                    // with 1/30 s it is 2842.
                    gg = (int)(1421 * Time.deltaTime / 0.016666667f);

                    // No more units than the list holds (c) are visited, and any above 1 hitpoint
                    // are lowered to 1.
                    int min = Mathf.Min(dfFleet.ownFleet.dfGroundUnits.c, gg);
                    for (int j = 0; j < min; j++)
                    {
                        if (dfFleet.ownFleet.dfGroundUnits.units[1][j].hitpoint > 1) dfFleet.ownFleet.dfGroundUnits.units[1][j].hitpoint = 1;
                    }
                }

                // Removal by own fleet id happens for every fleet that has ground units.
                hive.RemoveUnit(dfFleet.ownFleet.fleetId);
            }
        }
    }
}
