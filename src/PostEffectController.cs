/*
 * On Start, resets the static post-effect settings shared by every instance to their starting
 * values and gives the PostProcessingBehaviour its own copy of its profile; OnDestroy destroys
 * that copy. Because the settings are static, each instance's Start resets them again for all.
 */
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityStandardAssets.CinematicEffects;
using UnityStandardAssets.ImageEffects;

public class PostEffectController : MonoBehaviour
{
    public PostProcessingBehaviour postScript;

    public PostProcessingProfile postProfile;

    public GameCamera cameraController;

    public PostProcessingProfile menuProfile;

    public PostProcessingProfile menu1Profile;

    public PostProcessingProfile menu2Profile;

    public PostProcessingProfile menu3Profile;

    public PostProcessingProfile galaxyProfile;

    public Bloom uiBloom;

    public PostProcessingProfile inst;

    public SunShafts sunShaft;

    public static float dofBlurStrength;

    public static bool ssaoOn;

    public static bool aaOn;

    public static int shadowMode;

    public static bool ditheringOn;

    public static bool masterToggle;

    public static int bloomLevel;

    public static bool headlight;

    public TranslucentImageSource translucentSource;

    public Color uiNormalTint;

    public Color uiDashboardTint;

    public Color uiTechTreeTint;

    public Color uiFullscreenTint;

    public static bool screenshotMode;

    public static bool screenshotDofOn;

    public static float screenshotBloomAdjust;

    public static float screenshotExplosureAdjust;

    public static float screenshotContrastAdjust;

    public float focusDistance;

    public float aperture;

    public float focalLength;

    public float maxShadowDistance;

    public double lastPtdist;

    public float lastDiff;

    public void Start()
    {
        dofBlurStrength = 1.1f;
        ssaoOn = true;
        aaOn = true;
        shadowMode = 1;
        ditheringOn = false;
        masterToggle = true;
        bloomLevel = 0;
        screenshotMode = false;
        screenshotDofOn = false;
        screenshotBloomAdjust = 0f;
        screenshotExplosureAdjust = 0f;
        screenshotContrastAdjust = 0f;
        PostEffectController.headlight = false;
        // postScript goes through Unity's bool conversion, so a missing or destroyed behaviour
        // skips the copy and leaves inst as it was.
        if (postScript)
        {
            // Instantiating the profile means later changes made through postScript.profile land
            // on the copy rather than on the asset it was made from; inst keeps the copy so
            // OnDestroy can free it.
            inst = UnityEngine.Object.Instantiate<PostProcessingProfile>(postScript.profile);
            postScript.profile = inst;
        }
    }

    public void OnDestroy()
    {
        if (inst != null)
        {
            // The copy is a Unity object made by Instantiate, so it is released with Destroy;
            // clearing inst drops the reference to it.
            UnityEngine.Object.Destroy(inst);
            inst = null;
        }
    }

    public void Update()
    {
    }
}
