/*
 * Prepares the turret scene: it builds aiming curves, resets turrets when freed, and adds a batch
 * of 150 enemies whose hive turrets are aimed at a planet. _OnInit reads the sector, planet, star,
 * factory and hive from the player's position, builds four looping pitch curves, and turns off
 * PerformanceMonitor.allowRestraint. _OnFree clears the target of each hive turret whose id is in
 * turretIds. _OnUpdate writes the current game tick to startGameTick on every update. PrepareNext
 * compares against that value, so it does its work only when more than 600 ticks have passed since
 * the last update. PrepareNext also uses the factory and hive from _OnInit.
 */
using GALRIDOR;
using System.Linq;
using UnityEngine;

public class CSE_TurretPrepare : CutsceneExecutor
{
    [Header("Others")]
    public AnimationCurve[] turretPitchCurves;
    public int[] turretIds;
    public SpaceSector sector;
    public StarData star;
    public PlanetData planet;
    public PlanetFactory factory;
    public EnemyDFHiveSystem hive;
    public long startGameTick;
    public int[] bases;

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

        base.enabled = __enable;
    }

    public override bool _OnInit()
    {
        bool __enable = base.enabled;
        base.enabled = false;

        this.sector = GameMain.data.mainPlayer.uPosition.ToSec3();
        this.planet = GameMain.galaxy.PlanetById(GameMain.data.mainPlayer.uPlanetId);
        this.star = GameMain.galaxy.StarById(planet.star.id);
        // The factory is read from the game's factory list at the planet's factoryIndex.
        this.factory = GameMain.data.factories[planet.factoryIndex];
        this.hive = GameMain.space.GetHiveOf(sector.id, true);

        this.turretPitchCurves = new AnimationCurve[4];

        for (int i = 0; i < this.turretPitchCurves.Length; i++)
        {
            turretPitchCurves[i] = new AnimationCurve();
            turretPitchCurves[i].preWrapMode = WrapMode.Loop;
            turretPitchCurves[i].postWrapMode = WrapMode.Loop;
        }
        // All four curves have keys from 0 to 6 s, so each loops every 6 s. At 7.5 s curve 0 reads
        // as at 1.5 s.
        turretPitchCurves[0].keys = new Keyframe[] { new Keyframe(0f, 690f), new Keyframe(0.25f, 680f), new Keyframe(0.5f, 645f),
            new Keyframe(1f, 560f), new Keyframe(3f, 350f), new Keyframe(6f, 50f) };

        turretPitchCurves[1].keys = new Keyframe[] { new Keyframe(0f, 670f), new Keyframe(0.75f, 700f), new Keyframe(1.5f, 690f), 
            new Keyframe(2.2f, 600f), new Keyframe(4f, 400f), new Keyframe(6f, 170f) };

        turretPitchCurves[2].keys = new Keyframe[] { new Keyframe(0f, 230f), new Keyframe(1f, 150f),
            new Keyframe(2f, 300f), new Keyframe(3f, 650f), new Keyframe(4f, 640f), new Keyframe(6f, 200f) };

        turretPitchCurves[3].keys = new Keyframe[] { new Keyframe(0f, 180f), new Keyframe(1.5f, 140f), new Keyframe(3f, 190f),
            new Keyframe(5f, 660f), new Keyframe(6f, 670f) };

        PerformanceMonitor.allowRestraint = false;

        base.enabled = __enable;

        return true;
    }

    public override void _OnFree()
    {
        bool __enable = base.enabled;
        base.enabled = false;
        base._OnFree();

        // Nothing is cleared unless both hive and turretIds are set. Slot 0 is skipped.
        if (hive != null && turretIds != null)
        {
            for (int i = 1; i < hive.turrets.cursor; i++)
            {
                ref DFSTurretComponent item = ref hive.turrets.buffer[i];
                if (turretIds.Contains(item.id))
                {
                    // Both fields are zeroed through the ref, so matching turrets in the buffer
                    // are left without a target.
                    item.targetAstro = 0;
                    item.targetId = 0;
                }
            }
        }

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
        // This is overwritten every update, so the 600-tick check in PrepareNext counts from the
        // most recent update, not from the scene's start.
        this.startGameTick = GameMain.gameTick;
    }

    public override void _OnLateUpdate()
    {
        base._OnLateUpdate();
    }

    public void PrepareNext()
    {
        // The comparison is strict, so exactly 600 ticks is not enough.
        if (GameMain.gameTick - this.startGameTick > 600)
        {
            bases = new int[] { 4322, 4323, 4324, 4325, 4326, 4327, 4328 };
            EnemyData[] enemyPool = this.factory.enemyPool;
            PlanetAuxData planetAux = this.factory.planetAux;

            for (int i = 0; i < 150; i++)
            {
                // ttt ranges from 80 to 230, since Random.value times 150 rounds up to 0 to 150.
                // For example, 0.41 gives ceil(61.5) = 62, so ttt = 142. It becomes each enemy's
                // dfHiveIndex.
                int ttt = (80 + Mathf.CeilToInt(UnityEngine.Random.value * 150));
                // Every iteration uses the same midpoint of the first two bases' positions, so all
                // 150 enemies are placed at the same closest aux point.
                Vector3 pos = Vector3.Lerp(enemyPool[bases[0]].pos, enemyPool[bases[1]].pos, 0.5f);
                int closestPoint = planetAux.GetClosestPoint(pos.x, pos.y, pos.z);
                int num = -1;

                // AddEnemyData returns an index into enemyPool, and that entry is read back.
                // runtimePosRelative pushes the aux point's runtime position outward along its own
                // direction by planet 95's real radius.
                var tfn = this.factory.enemyPool[this.factory.AddEnemyData(new EnemyData
                {
                    dfSpaceRadius = this.factory.planet.realRadius + 10,
                    dfHiveAstroId = this.factory.planetId,
                    dfHiveIndex = ttt,
                    owner = bases[0],
                    originAstroId = this.factory.planetId,
                    protoId = 8136,                                                 // 防空组合
                    modelId = 2304,
                    pos = planetAux.data[closestPoint].pos,
                    runtimePosRelative = planetAux.data[closestPoint].runtimePos + planetAux.data[closestPoint].runtimePos.normalized * GameMain.galaxy.PlanetById(95).realRadius,
                    rot = Quaternion.identity,
                    biasPitch = 0.18f,
                    unk0 = 0.98f,
                    patternIdx = 1,
                    initialized = true,
                    alive = true
                })];
                // Proto counts for the owner base are raised only when the new enemy got a
                // non-zero id. Module points are added only when that owner belongs to a neutral
                // astro.
                if (tfn.id != 0)
                {
                    num = tfn.id;
                    this.factory.enemySystem.AddEnemyAbsProtoCount(tfn.owner, tfn.protoId, 1);
                    if (this.factory.enemySystem.belongToNeutralAstro(tfn.owner))
                    {
                        this.factory.enemySystem.AddEnemyAbsModulePoint(tfn.owner, tfn.modelId);
                        this.factory.enemySystem.RefreshEnemyAbsModuleTemp(tfn.owner);
                    }
                }

                // The turret at index num gets target type Base, aimed at astro 95 with no target
                // id, and starts Idle.
                this.hive.turrets[num].targetType = EnemyTargetType.Base;
                this.hive.turrets[num].targetAstro = 95;
                this.hive.turrets[num].targetId = 0;
                this.hive.turrets[num].State = EEnemyTurretState.Idle;
                // hive.turretCursor is copied from turrets.cursor after each addition, so the two
                // stay equal.
                this.hive.turretCursor = this.hive.turrets.cursor;
            }
        }
    }
}
