// Part of the stand-in for the Unity engine: Camera (real view/projection maths from its transform, Screen size and settings; renders nothing).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    [Flags]
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }

    public class Camera : Behaviour
    {
        static readonly List<Camera> registered = new List<Camera>();

        float? aspectOverride;
        Matrix4x4? projectionOverride;
        Matrix4x4? worldToCameraOverride;

        public Camera() { lock (registered) registered.Add(this); }

        static bool Live(Camera c) => c != null && c.enabled && c.gameObject != null && c.gameObject.activeInHierarchy;

        // The first enabled camera on an active object, in the order cameras were created.
        public static Camera main
        {
            get
            {
                lock (registered)
                {
                    registered.RemoveAll(c => (object)c == null || c == null);
                    // Unity only returns a camera tagged MainCamera. This stub never checks the
                    // tag, so any live camera can be main.
                    foreach (var c in registered) if (Live(c)) return c;
                }
                return null;
            }
        }

        /// <summary>
        /// This stub always gives null. Unity gives the camera that is rendering while a render is
        /// under way.
        /// </summary>
        public static Camera current => null;

        public static Camera[] allCameras
        {
            get
            {
                var list = new List<Camera>();
                lock (registered) foreach (var c in registered) if (Live(c)) list.Add(c);
                return list.ToArray();
            }
        }

        public static int allCamerasCount => allCameras.Length;

        // The behaviour that draws behind this camera (none by default).
        public Behaviour behind { get; set; }
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public float depth { get; set; }
        public DepthTextureMode depthTextureMode { get; set; }
        public RenderTexture targetTexture { get; set; }
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public bool allowHDR { get; set; } = true;
        public bool allowMSAA { get; set; } = true;
        public bool useOcclusionCulling { get; set; } = true;
        public float[] layerCullDistances { get; set; } = new float[32];
        public bool layerCullSpherical { get; set; }
        public Shader replacementShader { get; private set; }
        public string replacementTag { get; private set; }

        // Size of the target: the target texture, else the screen.
        Vector2 TargetSize => targetTexture != null
            ? new Vector2(targetTexture.width, targetTexture.height)
            : new Vector2(Screen.width, Screen.height);

        public Rect pixelRect
        {
            get
            {
                Vector2 s = TargetSize;
                Rect r = rect;
                float x0 = Mathf.Clamp01(r.xMin), y0 = Mathf.Clamp01(r.yMin), x1 = Mathf.Clamp01(r.xMax), y1 = Mathf.Clamp01(r.yMax);
                return new Rect(x0 * s.x, y0 * s.y, (x1 - x0) * s.x, (y1 - y0) * s.y);
            }
            set
            {
                Vector2 s = TargetSize;
                rect = new Rect(s.x > 0 ? value.x / s.x : 0f, s.y > 0 ? value.y / s.y : 0f, s.x > 0 ? value.width / s.x : 1f, s.y > 0 ? value.height / s.y : 1f);
            }
        }

        public int pixelWidth => (int)Math.Round(pixelRect.width);
        public int pixelHeight => (int)Math.Round(pixelRect.height);
        /// <summary>
        /// Unity scales these by the dynamic resolution factor. This stub applies no scaling, so
        /// they always equal pixelWidth and pixelHeight.
        /// </summary>
        public int scaledPixelWidth => pixelWidth;
        public int scaledPixelHeight => pixelHeight;

        public float aspect
        {
            get
            {
                if (aspectOverride.HasValue) return aspectOverride.Value;
                Rect p = pixelRect;
                return p.height > 0f ? p.width / p.height : 1f;
            }
            set => aspectOverride = value;
        }

        public void ResetAspect() { aspectOverride = null; }

        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                if (worldToCameraOverride.HasValue) return worldToCameraOverride.Value;
                Transform t = transform;
                return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * Matrix4x4.TRS(t.position, t.rotation, Vector3.one).inverse;
            }
            set => worldToCameraOverride = value;
        }

        public Matrix4x4 cameraToWorldMatrix => worldToCameraMatrix.inverse;
        public void ResetWorldToCameraMatrix() { worldToCameraOverride = null; }

        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (projectionOverride.HasValue) return projectionOverride.Value;
                float n = nearClipPlane, f = farClipPlane, a = aspect;
                var m = new Matrix4x4();
                if (orthographic)
                {
                    float s = orthographicSize;
                    m.m00 = 1f / (s * a); m.m11 = 1f / s;
                    m.m22 = -2f / (f - n); m.m23 = -(f + n) / (f - n); m.m33 = 1f;
                }
                else
                {
                    float c = 1f / (float)Math.Tan(fieldOfView * Math.PI / 360.0);
                    m.m00 = c / a; m.m11 = c;
                    m.m22 = -(f + n) / (f - n); m.m23 = -2f * f * n / (f - n); m.m32 = -1f;
                }
                return m;
            }
            set => projectionOverride = value;
        }

        public Matrix4x4 nonJitteredProjectionMatrix { get => projectionMatrix; set => projectionMatrix = value; }
        public void ResetProjectionMatrix() { projectionOverride = null; }

        /// <summary>
        /// This stub always gives zero. Unity reports the camera's velocity from its movement
        /// between frames.
        /// </summary>
        public Vector3 velocity => Vector3.zero;

        // Viewport (0..1 in the camera rect, z = distance in front of the camera) from a world point.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 v = worldToCameraMatrix.MultiplyPoint(position);
            Vector4 clip = projectionMatrix * new Vector4(v.x, v.y, v.z, 1f);
            float w = Math.Abs(clip.w) < 1e-20f ? 1e-20f : clip.w;
            return new Vector3((clip.x / w + 1f) * 0.5f, (clip.y / w + 1f) * 0.5f, -v.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            if (projectionOverride.HasValue)
            {
                // A set projection matrix: unproject a point at clip depth, then move it to distance z.
                Matrix4x4 inv = (projectionMatrix * worldToCameraMatrix).inverse;
                Vector3 near = inv.MultiplyPoint(new Vector3(position.x * 2f - 1f, position.y * 2f - 1f, -1f));
                Vector3 far = inv.MultiplyPoint(new Vector3(position.x * 2f - 1f, position.y * 2f - 1f, 1f));
                Vector3 fwd = transform.forward;
                float dn = Vector3.Dot(near - transform.position, fwd), df = Vector3.Dot(far - transform.position, fwd);
                float t = Math.Abs(df - dn) < 1e-20f ? 0f : (position.z - dn) / (df - dn);
                return near + (far - near) * t;
            }
            float x = position.x * 2f - 1f, y = position.y * 2f - 1f, z = position.z;
            float hy = orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            float hx = hy * aspect;
            return cameraToWorldMatrix.MultiplyPoint(new Vector3(x * hx, y * hy, -z));
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect p = pixelRect;
            return new Vector3(p.x + position.x * p.width, p.y + position.y * p.height, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect p = pixelRect;
            return new Vector3(p.width != 0f ? (position.x - p.x) / p.width : 0f, p.height != 0f ? (position.y - p.y) / p.height : 0f, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position) => ViewportToScreenPoint(WorldToViewportPoint(position));
        public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewportPoint(position));

        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 origin = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 further = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
            return new Ray(origin, further - origin);
        }

        public Ray ScreenPointToRay(Vector3 position) => ViewportPointToRay(ScreenToViewportPoint(position));

        // Nothing is drawn.
        public void Render() { }
        public void RenderWithShader(Shader shader, string replacementTag) { }
        public void SetReplacementShader(Shader shader, string replacementTag) { replacementShader = shader; this.replacementTag = replacementTag; }
        public void ResetReplacementShader() { replacementShader = null; replacementTag = null; }

        /// <summary>
        /// Only the settings below are copied, plus position and rotation. allowHDR, allowMSAA,
        /// useOcclusionCulling, layerCullDistances, eventMask and a set worldToCameraMatrix keep
        /// their old values. Unity copies all camera settings.
        /// </summary>
        public void CopyFrom(Camera other)
        {
            if (other == null) return;
            fieldOfView = other.fieldOfView; nearClipPlane = other.nearClipPlane; farClipPlane = other.farClipPlane;
            orthographic = other.orthographic; orthographicSize = other.orthographicSize; cullingMask = other.cullingMask;
            clearFlags = other.clearFlags; backgroundColor = other.backgroundColor; depth = other.depth; rect = other.rect;
            targetTexture = other.targetTexture; depthTextureMode = other.depthTextureMode;
            aspectOverride = other.aspectOverride; projectionOverride = other.projectionOverride;
            transform.position = other.transform.position;
            transform.rotation = other.transform.rotation;
        }
    }
}
