/*
 * Runs a cutscene that spawns a star fortress enemy above a fortress base on planet index 4 of the
 * star looked up by name, and has the cutscene camera follow it. _OnInit places the new enemy,
 * hides projectile rendering on that planet and prepares the last fortress object's visuals. Each
 * _OnUpdate reads the enemy from the sector pool by its stored id. While the pool slot still holds
 * that enemy and it is initialized, the update advances its activity and aims the camera from it;
 * otherwise the cutscene is ended with Kill. _OnFree restores the camera and the fortress object's
 * activation state.
 */
using CommonAPI;
using GALRIDOR.Misc;
using UnityEngine;

public class CSE_FortressArrival : CutsceneExecutor
{
    /// <summary>
    /// fortressAlt is the distance added outward, along the direction from the universe origin, to
    /// the fortress base's universe position; fortressRot tilts the spawn offset; lightYCurve is
    /// sampled with stateTimer in seconds, not with normalized time.
    /// </summary>
    [Header("Others")]
    public float fortressAlt;
    public Vector3 fortressRot;
    public AnimationCurve lightYCurve;
    public SpaceSector sector;
    public StarData star;
    public PlanetData planet;
    public PlanetFactory factory;
    public EnemyDFHiveSystem hive;
    /// <summary>
    /// Sector enemy pool id returned by AddEnemyFinal; it is also copied into
    /// VFSave.fortressEnemyId.
    /// </summary>
    public int fortressEnemyId;
    public override void _OnCreate()
    {

    }

    public override void _OnDestroy()
    {

    }

    public override bool _OnInit()
    {
        sector = GameMain.data.spaceSector;
        star = GSCutsceneManager.GetStarByName("RohanOmega");
        planet = star.planets[4];
        factory = GameMain.data.factories[planet.factoryIndex];
        hive = sector.dfHives[VFSave.hiveIndex];
        EnemyData enemy = factory.enemyPool[hive.fortressBaseId];
        // Universe position of the hive's fortress base: the planet's universe position plus the
        // base's local position rotated by the planet's runtime rotation.
        VectorLF3 factoryPos = planet.astroPose.uPos + VectorLF3.Rotate(planet.runtimeRotation, enemy.pos);
        // Moves the point fortressAlt units further out along its own direction, e.g. fortressAlt
        // 50 adds 50 units to its distance from the origin; the result is narrowed to a float
        // Vector3.
        UnityEngine.Vector3 cameraPos = factoryPos + factoryPos.normalized * fortressAlt;
        // The spawn point starts at cameraPos, steps 100 units back along the forward axis rotated
        // by fortressRot, then 100 units against the factory plane normal.
        fortressEnemyId = hive.AddEnemyFinal(new EnemyData
        {
            originAstroId = star.astroId,
            originStarGravity = star.gravity,
            originPos = cameraPos + Quaternion.Euler(fortressRot) * (-100f * Vector3.forward) - GSCutsceneManager.factoryPlane.normalized * 100f,
            protoId = GSCutsceneManager.StarFortressModelDummy,
            originRot = Maths.SphericalRotation(Vector3.zero, 0f),
            localId = 9999
        }, star.astroId, GSCutsceneManager.StarFortressModelDummy, hive.starId);
        hive.UpdateUnitDisplay(fortressEnemyId);
        EnemyData fortressEnemyData = hive.sector.enemyPool[fortressEnemyId];
        fortressEnemyData.UpdateDisplayModel(star, -1);
        // _OnUpdate branches on unitComponentId: above zero the camera follows the fortress
        // object's transform, otherwise the enemy's uPos.
        fortressEnemyData.unitComponentId = 0;
        VFSave.fortressEnemyId = fortressEnemyId;
        // Stops projectile rendering to avoid bugs
        MechaLaserContainer[] containers = factory.defenseSystem.fighterContainers;
        for (int i = 0; i < containers.Length; i++)
        {
            containers[i].gpus = null;
            containers[i].poses = null;
        }
        // The last element of hive.fortressObj is treated as the fortress just added; _OnUpdate
        // and _OnFree use the same element. Its ActivateGameObject is hidden here and re-shown in
        // _OnFree.
        ActivateGameObject activateGameObject = hive.fortressObj[hive.fortressObj.Length - 1].GetComponentInChildren<ActivateGameObject>();
        if (activateGameObject != null)
        {
            activateGameObject.gameObject.SetActive(false);
            activateGameObject.ActivateChild(9999);
        }
        Transform trans = hive.fortressObj[hive.fortressObj.Length - 1].transform.GetChild(1);
        // Shrinks the fortress object's second child to a thousandth of its size.
        trans.localScale = new Vector3(0.001f, 0.001f, 0.001f);
        return true;
    }

    public override void _OnFree()
    {
        GSCutsceneManager.cutsceneCameraManager.ResetUniversalPosition();
        ActivateGameObject activateGameObject = hive.fortressObj[hive.fortressObj.Length - 1].GetComponentInChildren<ActivateGameObject>();
        if (activateGameObject != null)
        {
            activateGameObject.gameObject.SetActive(true);
            activateGameObject.DeactivateChildren();
        }
    }

    public override void _OnOpen()
    {

    }

    public override void _OnClose()
    {

    }

    public override void _OnUpdate()
    {
        // The pool entry is re-read each frame. If its id no longer equals fortressEnemyId, the
        // slot holds another enemy or none, and the else branch kills the cutscene.
        EnemyData enemyData = sector.enemyPool[fortressEnemyId];
        if (enemyData.id == fortressEnemyId && enemyData.isInitialized)
        {
            UnityEngine.Vector3 cameraPos;
            // Zero relative position, passed by reference to the activity update.
            VectorLF3 relativePos = default;
            VectorLF3 heading;
            GSCutsceneManager.cutsceneCameraManager.FocusToObject(hive.fortressObj[hive.fortressObj.Length - 1].transform);
            GS2.Warn($"{fortressEnemyId}:{hive.enemyActivity[fortressEnemyId] != null}");
            if (hive.enemyActivity[fortressEnemyId] != null)
            {
                hive.enemyActivity[fortressEnemyId].OnUpdate(ref enemyData, ref relativePos, out VectorLF3 _, out heading);
                cameraPos = (enemyData.unitComponentId > 0 ? hive.fortressObj[hive.fortressObj.Length - 1].transform.position : enemyData.uPos);
                GSCutsceneManager.cutsceneCameraManager.UpdateUniversalPosition(star, cameraPos);
                // The camera looks outward along cameraPos's direction, with the heading from
                // OnUpdate as its up vector.
                GSCutsceneManager.cutsceneCameraManager.transform.rotation = Quaternion.LookRotation(cameraPos.normalized, heading);
            }
        }
        else
        {
            GS2.Warn("KILLED");
            Kill();
        }
        // Runs on every frame, including the frame on which Kill was called.
        UpdatePostProfile();
    }

    public override void _OnLateUpdate()
    {
        // Sets the player theme at a point 1000 units ahead of the exterior camera transform.
        SetPlayerTheme(GSCutsceneManager.cutsceneCameraManager.exteriorTransform.position + GSCutsceneManager.cutsceneCameraManager.exteriorTransform.rotation * Vector3.forward * 1000f, Vector4.zero, 4);
        SetPlayAmbientMusic(timer, stateTimer);
    }

    public void PrepareNext()
    {
    }

    public void UpdatePostProfile()
    {
        float normalizedTime = (float)(stateTimer / duration);
        // Post Processing
        VFPreload.postSystem.cutsceneRoleFactor = Maths.SmoothStep(1f, 0f, (normalizedTime - 0.8f) / 0.2f);
        // Mathf.Lerp clamps its parameter, so exposure stays between 0 and 1 whatever the curve
        // returns.
        VFPreload.postSystem.cutsceneExposure = Mathf.Lerp(0f, 1f, lightYCurve.Evaluate((float)stateTimer));
        // Noise eases from 0.2 toward 0.1 over the first half; at 25% the input is 0.5.
        VFPreload.postSystem.cutsceneNoiseIntensity = Maths.SmoothStep(0.2f, 0.1f, normalizedTime / 0.5f);
        VFPreload.postSystem.cutsceneFlashFactor = 0f;
        VFPreload.postSystem.cutsceneCAIntensity = CutsceneSystem.CADefault;
        RenderSettings.fog = false;
    }
}
