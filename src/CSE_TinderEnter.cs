/*
 * Runs the tinder-arrival scene. It builds a pseudo star system with per-planet material copies,
 * silences world audio, points the warning system at the target hive, and fades planets, animation
 * and flame in on the scene clock. _OnInit positions the tinder and moves star 2. It reads the
 * sector of star 3, planet 301, its star and hive, and clones each pseudo planet's material.
 * _OnDestroy destroys those clones and flameMatInst. _OnUpdate works on time thresholds: after 8 s
 * the flame fades in, after 11 s the planets dissolve in and planet 0 turns, and after 12 s the
 * tinder animation follows the clock. UpdateUniversalPosition pins stars 2 and 3 to the point
 * given to star 2 in _OnInit.
 */
using GALRIDOR;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.PostProcessing;

#pragma warning disable 0649

public class CSE_TinderEnter : CutsceneExecutor
{
    [Header("Others")]
    public BezierPath tinderPath;
    public AnimationCurve tinderMovementCurve;
    public float tinderPathScale;

    public GameObject pseudoStarSystemGroup;
    public Transform pseudoStar;
    public Transform[] pseudoPlanets;
    public MeshRenderer[] planetRenders;
    public Material[] planetMats;
    public GameObject lensFlareGO;
    public LensFlare lensFlare;
    public float flareFrequency;
    public float flareAmp;
    public float flareMul;
    public ParticleSystem trailPS;
    public Material flameMat;
    public MeshRenderer flameRender;

    public float tinderPathLength;
    public Transform tinderTrans;
    public SampleAnimation tinderAnim;

    public Vector3 starInitPos;
    public Vector3[] planetInitPos;
    public Player player;
    public SpaceSector sector;
    public PlanetData planet;
    public StarData star;
    public EnemyDFHiveSystem hive;

    public Material flameMatInst;
    public Material[] planetMatInsts;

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

        // The flame instance is destroyed only if one was assigned.
        if (this.flameMatInst)
        {
            Destroy(this.flameMatInst);
        }

        // Each slot is set to null after its material is destroyed, so a second pass skips it.
        for (int i = 0; i < planetMatInsts.Length; i++)
        {
            if (planetMatInsts[i] == null) continue;
            Destroy(planetMatInsts[i]);
            planetMatInsts[i] = null;
        }

        base.enabled = __enable;
    }

    public override bool _OnInit()
    {
        bool __enable = base.enabled;
        base.enabled = false;

        base._OnInit();

        this.tinderTrans.localPosition = new Vector3(60, 60, 60);
        this.tinderTrans.localScale = new Vector3(3f, 3f, 3f);
        this.tinderTrans.localRotation = Quaternion.Euler(-80, 0, 80f);

        player = GameMain.data.mainPlayer;
        sector = GameMain.galaxy.StarById(3).uPosition.ToSec3();
        GameMain.galaxy.StarById(2).physics.uPosition = new VectorLF3(240, 240, -240);

        planet = GameMain.galaxy.PlanetById(301);
        // planet.id / 100 is 301 / 100 = 3 by integer division, the star the sector was read from.
        star = GameMain.galaxy.StarById(planet.id / 100);
        hive = GameMain.space.GetHiveOf(sector.id, true);

        Material star_mat = GameMain.galaxy.StarById(3).starMat;

        // planetMatInsts, planetMats, planetRenders and planetInitPos are all indexed by the
        // pseudo planet's index, so each needs at least as many entries as pseudoPlanets.
        for (int i = 0; i < pseudoPlanets.Length; i++)
        {
            pseudoPlanets[i].gameObject.SetActive(true);
            // The clone is made from planetMats[i] and then takes the property values of the
            // renderer's current shared material, so it begins matching what was already rendered.
            this.planetMatInsts[i] = GameObject.Instantiate(this.planetMats[i]);
            this.planetMatInsts[i].CopyPropertiesFromMaterial(this.planetRenders[i].sharedMaterial);
            this.planetMatInsts[i].name = this.planetMats[i].name + " (Clone)";
            this.planetRenders[i].material = this.planetMatInsts[i];
            // The starting local position of each planet is recorded before anything in the scene
            // moves it.
            this.planetInitPos[i] = pseudoPlanets[i].localPosition;
            // _Cutoff starts at 0 here and is raised in _OnUpdate after 11 s.
            this.planetRenders[i].material.SetFloat("_Cutoff", 0f);
        }

        // Only planet 0 receives star 3's _Tex as its _AtmosTex.
        this.planetRenders[0].material.SetTexture("_AtmosTex", star_mat.GetTexture("_Tex"));

        this.pseudoStar.localPosition = new Vector3(0, -160f, 240f);
        // The star's start position is recorded after it has been placed, so starInitPos holds (0,
        // -160, 240).
        this.starInitPos = this.pseudoStar.localPosition;

        PerformanceMonitor.allowRestraint = false;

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

        // The flame and trail start hidden each time the scene opens.
        this.flameRender.enabled = false;
        this.trailPS.gameObject.SetActive(false);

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

        // play only!
        if (Input.GetKey(KeyCode.P)) this.time += Time.deltaTime;

        // mute all
        for (int i = 0; i < USSAudioPlayer.worldTable.capacity; i++)
        {
            // Empty world table slots and slots without a player list are skipped. Every other
            // audio player is set to volume 0 on every update, so sounds started later are muted
            // by the next frame.
            if (USSAudioPlayer.worldTable[i] == null || USSAudioPlayer.worldTable[i].AudioPlayers == null) continue;
            foreach (USSAudioPlayer uSSAudioPlayer in USSAudioPlayer.worldTable[i].AudioPlayers)
            {
                uSSAudioPlayer.volume = 0;
            }
        }

        this.UpdatePostProfile();

        // activators[0] must be an ActionSwarm, because the as cast yields null otherwise and the
        // next call fails. Its sector, star, hive and sword state are set again on every update.
        ActionSwarm action = GameMain.data.warningSystem.activators[0] as ActionSwarm;
        action.SetToSector(sector.id);
        action.SetToStar(planet.star.id);
        action.SetToHive(hive);
        action.SetSwordState(ESwordState.Atk3);
        GameMain.data.warningSystem.prepareSignRequired = true;

        if (time > 11f)
        {
            // Planet 0 turns by Time.deltaTime / 2 degrees each frame about its local y axis,
            // which is half a degree per second.
            pseudoPlanets[0].localRotation *= Quaternion.Euler(0f, Time.deltaTime / 2f, 0f);

            // Planet 0's cutoff climbs by 1 every 1.5 s from 11 s and reaches 1 at 12.5 s. The
            // others climb by 1 every 4 s and reach 1 at 15 s. Neither is clamped, so at 14 s
            // planet 0 gets 2.0 and the others 0.75.
            planetRenders[0].material.SetFloat("_Cutoff", (time - 11f) / 1.5f);

            float cutoff = (time - 11f) / 4f;
            for (int i = 1; i < planetRenders.Length; i++)
            {
                planetRenders[i].material.SetFloat("_Cutoff", cutoff);
            }
        }

        if (time > 12f)
        {
            // Returning here when tinderAnim is missing also skips the flame fade below, for every
            // time past 12 s.
            if (!this.tinderAnim) return;

            foreach (var item in tinderAnim.play)
            {
                // The scene time in seconds, not progress, is passed as the normalized time.
                item.SetNormalizedTime(time);
            }
        }

        if (flameMatInst == null) return;
        if (flameMatInst == null || flameMatInst.HasProperty("_SwordFade") == false) return;
        if (time > 8f)
        {
            // The fade reaches 1 half a second after 8 s. At 8.25 s it is (8.25 - 8) * 2 = 0.5.
            flameMatInst.SetFloat("_SwordFade", Mathf.Clamp01((time - 8f) * 2f));
        }
        else
        {
            flameMatInst.SetFloat("_SwordFade", 0f);
        }
    }

    public override void _OnLateUpdate()
    {
        base._OnLateUpdate();
    }

    public void UpdatePostProfile()
    {
        VolumeProfileBlender vpb;
        if (!(vpb = PostProcessProfileHelper.universe_marking))
        {
            vpb = new VolumeProfileBlender();
            vpb.profiles = new VolumeProfileBlender.ProfileWithWeightData[]
            {
                new VolumeProfileBlender.ProfileWithWeightData
                {
                   profile = postProfile,
                }
            };
        }

        if (this.postProfileInst)
        {
            vpb.Blend(postProfileInst);
        }
    }

    public void UpdateUniversalPosition(StarSimulator starSimulator, VectorLF3 overridePos, Vector3 cameraPos, Quaternion cameraRot)
    {
        GameCamera.main.transform.rotation = cameraRot;
        // Both stars get the same point that star 2's physics position received in _OnInit.
        GameMain.galaxy.StarById(2).position = new VectorLF3(240, 240, -240);
        GameMain.galaxy.StarById(3).position = new VectorLF3(240, 240, -240);
    }
}
