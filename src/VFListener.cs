/*
 * Owns the single audio listener object and its low- and high-pass filters. Init builds it once,
 * attaches it to the environment camera or the main camera, and resets the filter and mute state
 * on every call. ListenerUpdate does nothing before Init. After Init it re-attaches the listener
 * between listener audio transforms and, in serial 3D mode, recentres astro poses and updates each
 * listener audio's data. It ends with the space sector audio's LateUpdate.
 */
using UnityEngine;

public static class VFListener
{
    public static AudioListener audioListener;
    public static AudioLowPassFilter lowPassFilter;
    public static AudioHighPassFilter highPassFilter;
    public static Transform listenerTransform;

    public static void Init()
    {
        // The guard checks listenerTransform, which is set last, so the object is built once
        // however often Init runs.
        if (VFListener.listenerTransform == null)
        {
            GameObject gameObject = new GameObject("Audio Listener");
            VFListener.audioListener = gameObject.AddComponent<AudioListener>();
            VFListener.lowPassFilter = gameObject.AddComponent<AudioLowPassFilter>();
            VFListener.highPassFilter = gameObject.AddComponent<AudioHighPassFilter>();
            if (VFCameraManager.instance != null)
            {
                LocalCameraController.SetCameraTrans(gameObject.transform, VFCameraManager.instance.envCamera.transform);
            }
            else
            {
                LocalCameraController.SetCameraTrans(gameObject.transform, Camera.main?.transform);
            }
            VFListener.highPassFilter.enabled = false;
            VFListener.listenerTransform = gameObject.transform;
        }
        // A cutoff of 20000 Hz leaves the low-pass filter disabled.
        VFListener.SetPassFilter(20000f);
        VFListener.SetMute(false);
    }

    /// <summary>
    /// Cutoffs below 20000 Hz enable the filter: 800 keeps sound below 800 Hz, and 20000 or above
    /// switches it off.
    /// </summary>
    public static void SetPassFilter(float freq)
    {
        VFListener.lowPassFilter.cutoffFrequency = freq;
        VFListener.lowPassFilter.enabled = (freq < 20000f);
    }

    public static void SetMute(bool mute)
    {
        VFListener.audioListener.enabled = !mute;
    }

    public static void ListenerUpdate()
    {
        Transform listenerTransform = VFListener.listenerTransform;
        if (listenerTransform == null)
        {
            return;
        }
        Vector3 position = listenerTransform.position;
        int listenerAudioCount = GameResources.Instance.ListenerAudioCount;
        Vector3 zero = Vector3.zero;
        Transform transform = null;
        // Picks the last listener audio more than 3 units from the listener, since later matches
        // overwrite earlier ones.
        for (int i = 0; i < GameResources.Instance.listenerAudioCount; i++)
        {
            zero = GameResources.Instance.listenerAudios[i].transform.position;
            if (Vector3.Distance(position, zero) > 3f)
            {
                transform = GameResources.Instance.listenerAudios[i].transform;
            }
        }
        if (transform != null)
        {
            // A universe-planet pick moves the listener back to the environment camera and any
            // other pick attaches it to that transform; isUIListenerPlaneze keeps each switch from
            // repeating every frame.
            if (transform.name == "universe-planet")
            {
                if (GameScene.isUIListenerPlaneze)
                {
                    GameScene.isUIListenerPlaneze = false;
                    LocalCameraController.SetCameraTrans(listenerTransform, VFCameraManager.instance.envCamera.transform);
                    VFListener.listenerTransform.gameObject.SetActive(true);
                }
            }
            else if (!GameScene.isUIListenerPlaneze)
            {
                GameScene.isUIListenerPlaneze = true;
                LocalCameraController.SetCameraTrans(listenerTransform, transform);
                VFListener.listenerTransform.gameObject.SetActive(true);
            }
        }
        // Space movement applies only with no local planet and no starmap controller on the main
        // camera.
        if (Configs.builtin.commonAudioSchema.enableSerialAudio3DMode)
        {
            bool moveInSpace = false;
            AstroPose[] array = GameMain.data.galaxy.astrosFactory.astroPoses;
            if (GameMain.data.localPlanet != null || Camera.main.gameObject.GetComponent<CameraController_UI_Starmap>() != null)
            {
                moveInSpace = false;
            }
            else
            {
                moveInSpace = true;
            }
            // Runs up to the smaller of the count read at the start and the current count.
            for (int i = 0; i < Mathf.Min(listenerAudioCount, GameResources.Instance.listenerAudioCount); i++)
            {
                Transform transform2 = GameResources.Instance.listenerAudios[i].transform;
                if (moveInSpace)
                {
                    int astroId = transform2.GetComponentInParent<AstroData>().astroId;
                    ref AstroPose ptr = ref array[astroId];
                    ptr.uPosInt = VectorLF3.zero;
                    zero = ptr.uPos - new VectorLF3(position.x, position.y, position.z);
                    // An offset over 1e9 on any axis resets the astro pose to the listener
                    // position, with no shift afterwards.
                    if (Mathf.Abs(zero.x) > 1000000000.0 || Mathf.Abs(zero.y) > 1000000000.0 || Mathf.Abs(zero.z) > 1000000000.0)
                    {
                        ptr.uPos = new VectorLF3(position.x, position.y, position.z);
                        ptr.uPosInt = VectorLF3.zero;
                        ptr.relativePos = Vector3.zero;
                        ptr.uPosReverse = -ptr.uPos;
                        zero = Vector3.zero;
                    }
                    else
                    {
                        // Smaller offsets are rounded with Floor(x + 0.5), so 12.6 becomes 13 and
                        // −2.5 becomes −2, and then subtracted from uPos.
                        zero.x = Mathf.Floor(zero.x + 0.5f);
                        zero.y = Mathf.Floor(zero.y + 0.5f);
                        zero.z = Mathf.Floor(zero.z + 0.5f);
                    }
                    VectorLF3 vectorLF = zero;
                    ptr.uPos -= vectorLF;
                    ptr.uPosReverse = -ptr.uPos;
                    GameMain.DeterminePreviewings();
                }
                else
                {
                    zero = Vector3.zero;
                }
                AudioDataLF item;
                // Audio data is created through GameMain.data on first use and cached in
                // audioDataInfo.
                if (GameResources.Instance.listenerAudios[i].audioDataInfo != null)
                {
                    item = GameResources.Instance.listenerAudios[i].audioDataInfo.Value;
                }
                else
                {
                    GameMain.data.GetOrCreateAudioData(GameResources.Instance.listenerAudios[i].sectorAudio, transform2, out item);
                    GameResources.Instance.listenerAudios[i].audioDataInfo = new AudioDataLF?(item);
                    item.Release();
                }
                item.localPosition = transform2.transform.position;
                if (item.ausrc != null)
                {
                    item.ausrc.transform.localPosition = zero;
                }
                item.isMoveInSpace = moveInSpace;
                item.isListenerLerp = true;
                item.UpdateMixerPriority();
            }
        }
        // The sector audio's LateUpdate runs here once per listener update when a space sector
        // exists.
        GameMain.data.spaceSector?.audio.LateUpdate();
    }
}
