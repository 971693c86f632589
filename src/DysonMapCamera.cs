/*
 * Runs an orbit camera around a target point. UserInput changes only the wanted target, yaw, pitch
 * and distance; CalcTransform places the camera from the current values and then eases each
 * current value toward its wanted twin. The camera draws only the layers chosen in _OnCreate into
 * a render texture, which CheckOrCreateRTex keeps at the camera's pixel size and hands to the
 * editor's node, frame and star layers. Each late update runs input, then placement, then the
 * texture size check, and _OnOpen and _OnClose switch the camera on and off.
 */
using System;
using UnityEngine;

public class DysonMapCamera : ManualBehaviour
{
    [Header("References")]
    public UIDysonEditor dysonEditor;
    public Camera editorCamera;
    public Light cameraLight;
    public RectTransform uiCanvasTrans;

    [Header("Settings")]
    public float startYaw;
    public float startPitch;
    public float startDist;
    public Vector3 startTarget;
    public float maxPitch;
    public float minPitch;
    public float maxDist;
    public float minDist;
    /// <summary>
    /// Scales the easing rate in CalcTransform; 1 is the normal rate, and _OnCreate moves it
    /// between 0.05 and 1 before restoring 1.
    /// </summary>
    public float smooth;

    [Header("Runtime")]
    public Vector3 target;
    public Vector3 targetWanted;
    public float yaw;
    public float yawWanted;
    public float pitch;
    public float pitchWanted;
    public float dist;
    public float distWanted;
    public float viewCenterPixelBiasX;
    public float viewCenterPixelBiasXWanted;
    public float viewCenterPixelBiasY;
    public float viewCenterPixelBiasYWanted;
    public Vector2 bias;
    private RenderTexture _screenRT;
    public bool rotate1Pressing;
    public bool rotate2Pressing;
    public bool panPressing;

    public RenderTexture screenRT {
        get {
            return this._screenRT;
        }
        set {
            this._screenRT = value;
        }
    }

    /// <summary>
    /// Sets the culling masks, then runs CalcTransform in loops that raise or lower smooth in 0.001
    /// steps until the orthographic size crosses 10. Between and after the loops, current values
    /// are snapped to the wanted ones. Pitch is clamped to its limits and smooth goes back to 1.
    /// </summary>
    public override void _OnCreate()
    {
        float maxDist = this.maxDist;
        // The camera sees only the three named layers; the light also gets the fixed extra mask
        // bit 32768 ORed onto them.
        this.editorCamera.cullingMask = ((1 << LayerMask.NameToLayer("DysonNodes")) | (1 << LayerMask.NameToLayer("DysonFrames")) | (1 << LayerMask.NameToLayer("MilkyWay")));
        this.cameraLight.cullingMask = (this.editorCamera.cullingMask | 32768);
        this.CalcTransform();
        // CalcTransform sets the orthographic size from dist before easing, so each pass shows the
        // previous ease; raising smooth speeds dist toward distWanted. Past 1, smooth is held at 1
        // and a message is logged while the loop continues.
        while (this.editorCamera.orthographicSize > 10f)
        {
            this.smooth += 0.001f;
            if (this.smooth > 1f)
            {
                Debug.Log("未成功计算最小视角大小");
                this.smooth = 1f;
            }
            this.CalcTransform();
        }
        this.maxDist = maxDist;
        // Snap the current values to the wanted ones so the next loop starts from the wanted pose
        // instead of easing into it.
        this.target = this.targetWanted;
        this.yaw = this.yawWanted;
        this.pitch = this.pitchWanted;
        this.dist = this.distWanted;
        this.viewCenterPixelBiasX = this.viewCenterPixelBiasXWanted;
        this.viewCenterPixelBiasY = this.viewCenterPixelBiasYWanted;
        // Lowers smooth, never below 0.05, until the size is above 10 again.
        while (this.editorCamera.orthographicSize <= 10f)
        {
            this.smooth -= 0.001f;
            if (this.smooth < 0.05f)
            {
                Debug.Log("未成功计算最小视角大小");
                this.smooth = 0.05f;
            }
            this.CalcTransform();
        }
        if (this.pitchWanted < this.minPitch)
        {
            this.pitchWanted = this.minPitch;
        }
        if (this.pitchWanted > this.maxPitch)
        {
            this.pitchWanted = this.maxPitch;
        }
        // Snap again after the pitch clamp, so the camera starts inside the pitch limits with no
        // easing left to do.
        this.target = this.targetWanted;
        this.yaw = this.yawWanted;
        this.pitch = this.pitchWanted;
        this.dist = this.distWanted;
        this.viewCenterPixelBiasX = this.viewCenterPixelBiasXWanted;
        this.viewCenterPixelBiasY = this.viewCenterPixelBiasYWanted;
        this.smooth = 1f;
    }

    /// <summary>
    /// Release frees the GPU memory first, then Destroy removes the texture object.
    /// </summary>
    public override void _OnDestroy()
    {
        if (this._screenRT != null)
        {
            this._screenRT.Release();
            UnityEngine.Object.Destroy(this._screenRT);
        }
    }

    public override void _OnOpen()
    {
        // The target texture exists before the camera is enabled, and the near plane is derived
        // from the current distance by GameCamera.CALC_NEAR_DIST.
        this.CheckOrCreateRTex();
        this.editorCamera.enabled = true;
        this.editorCamera.clearFlags = CameraClearFlags.Skybox;
        this.editorCamera.nearClipPlane = GameCamera.CALC_NEAR_DIST(this.dist);
    }

    public override void _OnClose()
    {
        this.editorCamera.enabled = false;
    }

    /// <summary>
    /// The order matters: input sets the wanted values, CalcTransform places and eases, and the
    /// texture is checked against the camera size last.
    /// </summary>
    public override void _OnLateUpdate()
    {
        this.CheckOrCreateRTex();
        this.UserInput();
        this.CalcTransform();
        // Aspect is reset on a resolution change or a size mismatch. Both tests on the next line
        // reduce to the texture being null, and a texture of the wrong size is replaced by
        // CheckOrCreateRTex at the start of the next call.
        if (GameMain.resolutionChanged || this.screenRT.width != this.editorCamera.pixelWidth || this.screenRT.height != this.editorCamera.pixelHeight)
        {
            this.editorCamera.aspect = (float)Screen.width / (float)Screen.height;
            if (this.ContextCreate() || this.screenRT == null)
            {
                this.ReleaseRTex();
                this.CheckOrCreateRTex();
            }
        }
    }

    /// <summary>
    /// Acts only in roaming mode; outside it the wanted values are left alone.
    /// </summary>
    public void UserInput()
    {
        if (UICommonTips.roamingMode)
        {
            this.rotate1Pressing = Input.GetMouseButton(1);
            this.rotate2Pressing = Input.GetMouseButton(2);
            // Zooms on a scroll release away from UI, or on any wheel movement past ±0.01 while
            // the pointer is on screen and over UI.
            if ((!VFInput.isMouseOverUI && VFInput.onScrollRelease) || (VFInput.inScreen && ((double)Input.GetAxis("Mouse ScrollWheel") < -0.01 || (double)Input.GetAxis("Mouse ScrollWheel") > 0.01) && VFInput.isMouseOverUI))
            {
                // Zoom is proportional to the distance: at 100, a scroll delta of 0.1 adds 100 ×
                // 0.1 × 30 = 300, giving 400 before clamping to [minDist, maxDist].
                this.distWanted += this.distWanted * VFInput.onScrollDelta * 30f;
                if (this.distWanted < this.minDist)
                {
                    this.distWanted = this.minDist;
                }
                else if (this.distWanted > this.maxDist)
                {
                    this.distWanted = this.maxDist;
                }
            }
            // Button 1 and button 2 drags turn with opposite signs; panning through VFInput.mouse2
            // is reached only when neither rotate button is held.
            if (this.rotate1Pressing)
            {
                // Turn rate is 540 per screen width for yaw and 180 per screen height for pitch,
                // divided by (dist × 0.1 + 1), so at dist 90 turning is ten times slower than at
                // 0.
                this.yawWanted -= VFInput._rmx * 540f / (float)Screen.width / (this.dist * 0.1f + 1f);
                this.pitchWanted += VFInput._rmy * 180f / (float)Screen.height / (this.dist * 0.1f + 1f);
            }
            else if (this.rotate2Pressing)
            {
                this.yawWanted += VFInput._mmx * 540f / (float)Screen.width / (this.dist * 0.1f + 1f);
                this.pitchWanted -= VFInput._mmy * 180f / (float)Screen.height / (this.dist * 0.1f + 1f);
            }
            else if (VFInput.mouse2)
            {
                Vector2 mmposdt = VFInput._mmposdt;
                // Pans only in the XZ plane, scaled by dist so the same mouse move pans further
                // when zoomed out; x and z use different factors, 0.08 and 0.1.
                this.targetWanted.x = this.targetWanted.x - mmposdt.x * 0.08f * this.dist;
                this.targetWanted.z = this.targetWanted.z - mmposdt.y * 0.1f * this.dist;
            }
            // Pitch is clamped every roaming frame after any rotation input.
            if (this.pitchWanted < this.minPitch)
            {
                this.pitchWanted = this.minPitch;
            }
            if (this.pitchWanted > this.maxPitch)
            {
                this.pitchWanted = this.maxPitch;
            }
        }
    }

    /// <summary>
    /// Places the camera from the current values first and eases them afterwards, so each ease
    /// shows on the next call.
    /// </summary>
    public void CalcTransform()
    {
        // The view direction is forward turned by pitch, then yaw; the camera sits dist back from
        // the target along it and looks along it.
        Vector3 vector = Quaternion.Euler(this.pitch, this.yaw, 0f) * Vector3.forward;
        this.editorCamera.transform.position = this.target - this.dist * vector;
        this.editorCamera.transform.rotation = Quaternion.LookRotation(vector);
        this.editorCamera.aspect = (float)Screen.width / (float)Screen.height;
        this.editorCamera.orthographicSize = this.dist;
        // Each value closes fixedDeltaTime × 15 × smooth of its gap per call: with 0.02 and smooth
        // 1 that is 0.3, so dist 100 heading to 40 becomes 82. Using fixedDeltaTime makes the step
        // per call independent of frame time.
        this.target = Vector3.Lerp(this.target, this.targetWanted, Time.fixedDeltaTime * 15f * this.smooth);
        this.yaw = Mathf.Lerp(this.yaw, this.yawWanted, Time.fixedDeltaTime * 15f * this.smooth);
        this.pitch = Mathf.Lerp(this.pitch, this.pitchWanted, Time.fixedDeltaTime * 15f * this.smooth);
        this.dist = Mathf.Lerp(this.dist, this.distWanted, Time.fixedDeltaTime * 15f * this.smooth);
    }

    /// <summary>
    /// Converts longitude and latitude in radians to a point on a sphere of the given radius, with
    /// latitude measured up from the XZ plane and longitude from +X toward +Z; (0, 0, 10) gives
    /// (10, 0, 0).
    /// </summary>
    public void FindNode(float longitute, float latitude, float radius)
    {
        float num = Mathf.Sin(longitute);
        float num2 = Mathf.Cos(longitute);
        float num3 = Mathf.Sin(latitude);
        float num4 = Mathf.Cos(latitude);
        Vector3 vector = default(Vector3);
        vector.x = radius * num2 * num4;
        vector.z = radius * num * num4;
        vector.y = radius * num3;
        this.targetWanted = vector;
        // Zooms in to 60% of the wanted distance and sets pitch to 30; both are reached over later
        // CalcTransform calls.
        this.distWanted *= 0.6f;
        this.pitchWanted = 30f;
    }

    /// <summary>
    /// Rebuilds the texture when it is absent, when its size differs from the camera's pixel size,
    /// or when it is not created on the GPU, releasing and destroying the old one first. In every
    /// case the three editor layers are given the current texture.
    /// </summary>
    public void CheckOrCreateRTex()
    {
        if (this.screenRT == null || this.screenRT.width != this.editorCamera.pixelWidth || this.screenRT.height != this.editorCamera.pixelHeight || !this.screenRT.IsCreated())
        {
            if (this.screenRT != null)
            {
                this.screenRT.Release();
                UnityEngine.Object.Destroy(this.screenRT);
            }
            // Camera-sized, with a 32-bit depth buffer and half-float ARGB colour in linear space.
            this.screenRT = new RenderTexture(this.editorCamera.pixelWidth, this.editorCamera.pixelHeight, 32, RenderTextureFormat.ARGBHalf, RenderTextureReadWrite.Linear);
            this.screenRT.isPowerOfTwo = false;
            this.screenRT.antiAliasing = 1;
            this.screenRT.filterMode = FilterMode.Bilinear;
            this.screenRT.wrapMode = TextureWrapMode.Clamp;
            this.screenRT.anisoLevel = 0;
            this.screenRT.enableRandomWrite = false;
            this.screenRT.name = "dyson-editor-screen";
            this.screenRT.Create();
            // The layers are pointed at the new texture straight away so none keeps the destroyed
            // one.
            this.dysonEditor.nodeLayer.SetCameraRT(this.screenRT);
            this.dysonEditor.frameLayer.SetCameraRT(this.screenRT);
            this.dysonEditor.starLayer.SetCameraRT(this.screenRT);
            return;
        }
        this.dysonEditor.nodeLayer.SetCameraRT(this.screenRT);
        this.dysonEditor.frameLayer.SetCameraRT(this.screenRT);
        this.dysonEditor.starLayer.SetCameraRT(this.screenRT);
    }

    /// <summary>
    /// screenRT itself is not set to null; after Release it no longer reports IsCreated, so the
    /// next CheckOrCreateRTex builds a new one.
    /// </summary>
    public void ReleaseRTex()
    {
        if (this.screenRT != null)
        {
            this.screenRT.Release();
            UnityEngine.Object.Destroy(this.screenRT);
            this.dysonEditor.nodeLayer.SetCameraRT(null);
            this.dysonEditor.frameLayer.SetCameraRT(null);
            this.dysonEditor.starLayer.SetCameraRT(null);
        }
    }

    public void OnPreCull()
    {
    }

    public void OnPostRender()
    {
    }

    // Whether the render context must be made anew (the screen target is gone).
    public bool ContextCreate()
    {
        return this.screenRT == null;
    }
}
