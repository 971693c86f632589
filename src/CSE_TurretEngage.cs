/*
 * Sets up turret pitch and fire curves for the turret engagement scene and, when it ends, points
 * the listed turrets at the scene's planet. _OnInit reads the sector, planet, star, factory and
 * hive from the player's position. It builds four pitch curves that loop and four fire curves that
 * do not, then calls the base initialisation last and returns its result. _OnDestroy walks the
 * hive's turret buffer and sets targetAstro to the planet id for each turret whose id is in
 * turretIds.
 */
using GALRIDOR;
using System.Linq;
using UnityEngine;

public class CSE_TurretEngage : CutsceneExecutor
{
    [Header("Others")]
    public AnimationCurve[] turretPitchCurves;
    public AnimationCurve[] turretFireCurves;
    public int[] turretIds;
    public SpaceSector sector;
    public StarData star;
    public PlanetData planet;
    public PlanetFactory factory;
    public EnemyDFHiveSystem hive;

    public override void _OnCreate()
    {
        bool __enable = base.enabled;
        base.enabled = false;
        base._OnCreate();

        this.enabled = __enable;
    }

    public override void _OnDestroy()
    {
        bool __enable = base.enabled;
        base.enabled = false;
        base._OnDestroy();

        if (turretIds != null)
        {
            // Slot 0 is skipped and only slots below cursor are visited. The ref makes the
            // assignment change the buffer entry itself rather than a copy.
            for (int i = 1; i < hive.turrets.cursor; i++)
            {
                ref DFSTurretComponent item = ref hive.turrets.buffer[i];
                // Contains is a linear search of turretIds for each turret, so the cost grows with
                // both counts.
                if (turretIds.Contains(item.id))
                {
                    item.targetAstro = this.planet.id;
                }
            }
        }

        this.enabled = __enable;
    }

    public override bool _OnInit()
    {
        bool __enable = base.enabled;
        base.enabled = false;

        this.sector = GameMain.data.mainPlayer.uPosition.ToSec3();
        this.planet = GameMain.galaxy.PlanetById(GameMain.data.mainPlayer.uPlanetId);
        // The star is looked up again by the id of the planet's own star.
        this.star = GameMain.galaxy.StarById(planet.star.id);
        // The factory is taken from the game's factory list at the planet's factoryIndex.
        this.factory = GameMain.data.factories[planet.factoryIndex];
        this.hive = GameMain.space.GetHiveOf(sector.id, true);

        this.turretPitchCurves = new AnimationCurve[4];
        this.turretFireCurves = new AnimationCurve[4];

        for (int i = 0; i < this.turretPitchCurves.Length; i++)
        {
            turretPitchCurves[i] = new AnimationCurve();
            turretFireCurves[i] = new AnimationCurve();

            // A looping curve repeats over its own key span. Curve 0 spans 0 to 18 s, so at 20 s
            // it reads as at 2 s. Curves 2 and 3 span 22 to 55 s, a 33 s period.
            turretPitchCurves[i].preWrapMode = WrapMode.Loop;
            turretPitchCurves[i].postWrapMode = WrapMode.Loop;

            // Fire curves do not loop, so outside their keys they do not repeat.
            turretFireCurves[i].preWrapMode = WrapMode.Default;
            turretFireCurves[i].postWrapMode = WrapMode.Default;
        }
        turretPitchCurves[0].keys = new Keyframe[] { new Keyframe(0f, 625f), new Keyframe(9f, 325f), new Keyframe(18f, 25f) };
        // Fire curves 0 and 1 rise from 0 at 22 s through 1 to 2 at 29 s, curve 0 reaching 1 at
        // 23.5 s and curve 1 at 24 s. Curves 2 and 3 hold 2 between their keys.
        turretFireCurves[0].keys = new Keyframe[] { new Keyframe(22f, 0f), new Keyframe(23.5f, 1f), new Keyframe(29f, 2f) };

        turretPitchCurves[1].keys = new Keyframe[] { new Keyframe(0f, 550f), new Keyframe(9f, 325f), new Keyframe(18f, 100f) };
        turretFireCurves[1].keys = new Keyframe[] { new Keyframe(22f, 0f), new Keyframe(24f, 1f), new Keyframe(29f, 2f) };

        turretPitchCurves[2].keys = new Keyframe[] { new Keyframe(22f, 610f), new Keyframe(24f, 595f), new Keyframe(29f, 550f),
            new Keyframe(35f, 500f), new Keyframe(45f, 300f), new Keyframe(55f, 100f) };
        turretFireCurves[2].keys = new Keyframe[] { new Keyframe(22f, 2f), new Keyframe(29f, 2f) };

        turretPitchCurves[3].keys = new Keyframe[] { new Keyframe(22f, 580f), new Keyframe(24f, 585f), new Keyframe(29f, 600f),
            new Keyframe(35f, 550f), new Keyframe(45f, 300f), new Keyframe(55f, 50f) };
        turretFireCurves[3].keys = new Keyframe[] { new Keyframe(22f, 2f), new Keyframe(29f, 2f) };

        // The base initialisation runs only after the curves exist, and its result is what this
        // method returns.
        bool result = base._OnInit();

        this.enabled = __enable;

        return result;
    }

    public override void _OnFree()
    {
        bool __enable = base.enabled;
        base.enabled = false;
        base._OnFree();

        this.enabled = __enable;
    }

    public override void _OnOpen()
    {
        bool __enable = base.enabled;
        base.enabled = false;
        base._OnOpen();

        this.enabled = __enable;
    }

    public override void _OnClose()
    {
        bool __enable = base.enabled;
        base.enabled = false;
        base._OnClose();

        this.enabled = __enable;
    }

    public override void _OnUpdate()
    {
        base._OnUpdate();
    }

    public override void _OnLateUpdate()
    {
        base._OnLateUpdate();
    }
}
