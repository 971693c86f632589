// Part of the stand-in for the post-processing stack (v1) and the standard image effects: profiles and effect settings are kept; no image is processed.
using System;

namespace UnityEngine.PostProcessing
{
    [Serializable]
    public abstract class PostProcessingModel
    {
        [SerializeField] bool m_Enabled;

        public bool enabled
        {
            get => m_Enabled;
            set { m_Enabled = value; if (value) OnValidate(); }
        }

        public abstract void Reset();
        public virtual void OnValidate() { }
    }

    // One settings struct per model; `defaultSettings` holds the stack's defaults.
    [Serializable]
    public class VignetteModel : PostProcessingModel
    {
        public enum Mode { Classic = 0, Masked = 1 }

        [Serializable]
        public struct Settings
        {
            public Mode mode;
            public Color color;
            public Vector2 center;
            public float intensity;
            public float smoothness;
            public float roundness;
            public Texture mask;
            public float opacity;
            public bool rounded;

            public static Settings defaultSettings => new Settings
            {
                mode = Mode.Classic, color = new Color(0f, 0f, 0f, 1f), center = new Vector2(0.5f, 0.5f),
                intensity = 0.45f, smoothness = 0.2f, roundness = 1f, mask = null, opacity = 1f, rounded = false
            };
        }

        [SerializeField] Settings m_Settings = Settings.defaultSettings;
        public Settings settings { get => m_Settings; set => m_Settings = value; }
        public override void Reset() { m_Settings = Settings.defaultSettings; }
    }

    [Serializable]
    public class BloomModel : PostProcessingModel
    {
        [Serializable]
        public struct BloomSettings
        {
            public float intensity;
            public float threshold;
            public float softKnee;
            public float radius;
            public bool antiFlicker;
            public float thresholdLinear { get => Mathf.GammaToLinearSpace(threshold); set => threshold = Mathf.LinearToGammaSpace(value); }
        }

        [Serializable]
        public struct LensDirtSettings
        {
            public Texture texture;
            public float intensity;
        }

        [Serializable]
        public struct Settings
        {
            public BloomSettings bloom;
            public LensDirtSettings lensDirt;

            public static Settings defaultSettings => new Settings
            {
                bloom = new BloomSettings { intensity = 0.5f, threshold = 1.1f, softKnee = 0.5f, radius = 4f, antiFlicker = false },
                lensDirt = new LensDirtSettings { texture = null, intensity = 3f }
            };
        }

        [SerializeField] Settings m_Settings = Settings.defaultSettings;
        public Settings settings { get => m_Settings; set => m_Settings = value; }
        public override void Reset() { m_Settings = Settings.defaultSettings; }
    }

    [Serializable]
    public class ColorGradingModel : PostProcessingModel
    {
        public enum Tonemapper { None = 0, ACES = 1, Neutral = 2 }

        [Serializable]
        public struct TonemappingSettings
        {
            public Tonemapper tonemapper;
            public float neutralBlackIn, neutralWhiteIn, neutralBlackOut, neutralWhiteOut, neutralWhiteLevel, neutralWhiteClip;
        }

        [Serializable]
        public struct BasicSettings
        {
            public float postExposure;
            public float temperature;
            public float tint;
            public float hueShift;
            public float saturation;
            public float contrast;
        }

        [Serializable]
        public struct Settings
        {
            public TonemappingSettings tonemapping;
            public BasicSettings basic;

            public static Settings defaultSettings => new Settings
            {
                tonemapping = new TonemappingSettings
                {
                    tonemapper = Tonemapper.Neutral, neutralBlackIn = 0.02f, neutralWhiteIn = 10f, neutralBlackOut = 0f,
                    neutralWhiteOut = 10f, neutralWhiteLevel = 5.3f, neutralWhiteClip = 10f
                },
                basic = new BasicSettings { postExposure = 0f, temperature = 0f, tint = 0f, hueShift = 0f, saturation = 1f, contrast = 1f }
            };
        }

        [SerializeField] Settings m_Settings = Settings.defaultSettings;
        public Settings settings { get => m_Settings; set { m_Settings = value; isDirty = true; } }
        public bool isDirty { get; internal set; }
        public override void Reset() { m_Settings = Settings.defaultSettings; isDirty = true; }
        public override void OnValidate() { isDirty = true; }
    }

    public class PostProcessingProfile : ScriptableObject
    {
        public BloomModel bloom = new BloomModel();
        public ColorGradingModel colorGrading = new ColorGradingModel();
        public VignetteModel vignette = new VignetteModel();
    }

    public class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile;
        public Func<Vector2, Matrix4x4> jitteredMatrixFunc;
        /// <summary>
        /// Does nothing in this stub; in the post-processing stack this clears the history kept by
        /// temporal effects such as temporal anti-aliasing.
        /// </summary>
        public void ResetTemporalEffects() { }
    }
}

namespace UnityStandardAssets.ImageEffects
{
    using UnityEngine;

    public class PostEffectsBase : MonoBehaviour
    {
        protected bool supportHDRTextures = true;
        protected bool supportDX11 = false;
        protected bool isSupported = true;

        /// <summary>
        /// A null shader disables the component and returns null without the message the standard
        /// assets log, and the shader is never checked for support before a material is reused or
        /// built.
        /// </summary>
        protected Material CheckShaderAndCreateMaterial(Shader s, Material m2Create)
        {
            if (s == null) { enabled = false; return null; }
            if (m2Create != null && m2Create.shader == s) return m2Create;
            return new Material(s) { hideFlags = HideFlags.DontSave };
        }

        protected Material CreateMaterial(Shader s, Material m2Create) => CheckShaderAndCreateMaterial(s, m2Create);
        public virtual bool CheckResources() => isSupported;
        protected bool CheckSupport() => CheckSupport(false);
        /// <summary>
        /// Reports support without looking at the device and leaves the camera's depth texture mode
        /// as it is, whereas the standard assets test the hardware and, when needDepth is true,
        /// turn on the camera's depth texture.
        /// </summary>
        protected bool CheckSupport(bool needDepth) { isSupported = true; return true; }
        protected bool CheckSupport(bool needDepth, bool needHdr) => CheckSupport(needDepth);
        public bool Dx11Support() => supportDX11;
        protected void ReportAutoDisable() { Debug.LogWarning("The image effect " + ToString() + " has been disabled as it's not supported on the current platform."); }
    }

    public enum SunShaftsResolution { Low = 0, Normal = 1, High = 2 }
    public enum ShaftsScreenBlendMode { Screen = 0, Add = 1 }

    public class SunShafts : PostEffectsBase
    {
        public SunShaftsResolution resolution = SunShaftsResolution.Normal;
        public ShaftsScreenBlendMode screenBlendMode = ShaftsScreenBlendMode.Screen;
        public Transform sunTransform;
        public int radialBlurIterations = 2;
        public Color sunColor = Color.white;
        public Color sunThreshold = new Color(0.87f, 0.74f, 0.65f);
        public float sunShaftBlurRadius = 2.5f;
        public float sunShaftIntensity = 1.15f;
        public float maxRadius = 0.75f;
        public bool useDepthTexture = true;
        public Shader sunShaftsShader;
        public Shader simpleClearShader;

        public override bool CheckResources() => CheckSupport(useDepthTexture);
    }
}

namespace UnityStandardAssets.CinematicEffects
{
    using UnityEngine;

    public class Bloom : MonoBehaviour
    {
        [Serializable]
        public struct Settings
        {
            [SerializeField] public float threshold;
            [SerializeField] public float softKnee;
            [SerializeField] public float radius;
            [SerializeField] public float intensity;
            [SerializeField] public bool highQuality;
            [SerializeField] public bool antiFlicker;

            public float thresholdGamma { get => threshold; set => threshold = value; }
            public float thresholdLinear { get => Mathf.GammaToLinearSpace(threshold); set => threshold = Mathf.LinearToGammaSpace(value); }

            public static Settings defaultSettings => new Settings
            {
                threshold = 0.9f, softKnee = 0.5f, radius = 2f, intensity = 0.7f, highQuality = true, antiFlicker = false
            };
        }

        [SerializeField] public Settings settings = Settings.defaultSettings;
        [SerializeField] Shader m_Shader;
        Material m_Material;

        public Shader shader { get { if (m_Shader == null) m_Shader = Shader.Find("Hidden/Image Effects/Cinematic/Bloom"); return m_Shader; } }
        public Material material { get { if (m_Material == null) m_Material = new Material(shader) { hideFlags = HideFlags.DontSave }; return m_Material; } }
    }
}
