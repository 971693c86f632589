// Part of the stand-in for the Unity engine: Material, Shader and MaterialPropertyBlock (property values kept in dictionaries, nothing drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Shader property values keyed by Shader.PropertyToID; shared by materials, property blocks and globals.
    internal sealed class ShaderProperties
    {
        readonly Dictionary<int, object> values = new Dictionary<int, object>();

        public void Set(int id, object value) { values[id] = value; }
        public bool Has(int id) => values.ContainsKey(id);
        public void Clear() { values.Clear(); }
        public int Count => values.Count;
        public void CopyFrom(ShaderProperties other)
        {
            foreach (var kv in other.values)
                values[kv.Key] = kv.Value is Array a ? a.Clone() : kv.Value;
        }

        public T Get<T>(int id, T fallback)
        {
            if (values.TryGetValue(id, out object v) && v is T t) return t;
            return fallback;
        }

        public float GetFloat(int id) => Get(id, 0f);
        public Vector4 GetVector(int id) => Get(id, Vector4.zero);
        public Color GetColor(int id) => values.TryGetValue(id, out object v) && v is Vector4 c ? (Color)c : new Color(0f, 0f, 0f, 0f);
        public Matrix4x4 GetMatrix(int id) => Get(id, Matrix4x4.identity);
        public Texture GetTexture(int id) => Get<Texture>(id, null);

        public void SetArray<T>(int id, T[] source, int count)
        {
            var copy = new T[count];
            Array.Copy(source, copy, Math.Min(count, source.Length));
            values[id] = copy;
        }

        public T[] GetArray<T>(int id) => values.TryGetValue(id, out object v) && v is T[] a ? (T[])a.Clone() : null;
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        static readonly Dictionary<string, Shader> byName = new Dictionary<string, Shader>();
        static readonly ShaderProperties globals = new ShaderProperties();
        static readonly HashSet<string> globalKeywords = new HashSet<string>();

        /// <summary>
        /// This is settable here, with a default of 2000. Unity's Shader.renderQueue is read-only
        /// and comes from the shader source.
        /// </summary>
        public int renderQueue { get; set; } = 2000;
        /// <summary>
        /// This is always true here. Unity reports whether the shader can run on the current
        /// graphics hardware.
        /// </summary>
        public bool isSupported => true;
        public int maximumLOD { get; set; } = -1;

        public static int PropertyToID(string name)
        {
            name = name ?? string.Empty;
            lock (ids)
            {
                if (!ids.TryGetValue(name, out int id)) { id = ids.Count + 1; ids[name] = id; }
                return id;
            }
        }

        /// <summary>
        /// Any non-null name gives a shader, which is made and cached on first request. Unity's
        /// Shader.Find returns null when no shader of that name exists.
        /// </summary>
        public static Shader Find(string name)
        {
            if (name == null) return null;
            if (!byName.TryGetValue(name, out Shader s) || s == null)
            {
                s = new Shader();
                s.name = name;
                byName[name] = s;
            }
            return s;
        }

        public static void EnableKeyword(string keyword) { globalKeywords.Add(keyword); }
        public static void DisableKeyword(string keyword) { globalKeywords.Remove(keyword); }
        public static bool IsKeywordEnabled(string keyword) => globalKeywords.Contains(keyword);

        public static void SetGlobalFloat(string name, float value) { globals.Set(PropertyToID(name), value); }
        public static void SetGlobalFloat(int id, float value) { globals.Set(id, value); }
        public static void SetGlobalInt(string name, int value) { globals.Set(PropertyToID(name), (float)value); }
        public static void SetGlobalInt(int id, int value) { globals.Set(id, (float)value); }
        public static void SetGlobalVector(string name, Vector4 value) { globals.Set(PropertyToID(name), value); }
        public static void SetGlobalVector(int id, Vector4 value) { globals.Set(id, value); }
        public static void SetGlobalColor(string name, Color value) { globals.Set(PropertyToID(name), (Vector4)value); }
        public static void SetGlobalColor(int id, Color value) { globals.Set(id, (Vector4)value); }
        public static void SetGlobalMatrix(string name, Matrix4x4 value) { globals.Set(PropertyToID(name), value); }
        public static void SetGlobalMatrix(int id, Matrix4x4 value) { globals.Set(id, value); }
        public static void SetGlobalTexture(string name, Texture value) { globals.Set(PropertyToID(name), value); }
        public static void SetGlobalTexture(int id, Texture value) { globals.Set(id, value); }
        public static void SetGlobalBuffer(string name, ComputeBuffer value) { globals.Set(PropertyToID(name), value); }
        public static void SetGlobalBuffer(int id, ComputeBuffer value) { globals.Set(id, value); }
        public static void SetGlobalFloatArray(string name, float[] values) { globals.SetArray(PropertyToID(name), values, values.Length); }
        public static void SetGlobalVectorArray(string name, Vector4[] values) { globals.SetArray(PropertyToID(name), values, values.Length); }

        public static float GetGlobalFloat(string name) => globals.GetFloat(PropertyToID(name));
        public static float GetGlobalFloat(int id) => globals.GetFloat(id);
        public static int GetGlobalInt(string name) => (int)globals.GetFloat(PropertyToID(name));
        public static int GetGlobalInt(int id) => (int)globals.GetFloat(id);
        public static Vector4 GetGlobalVector(string name) => globals.GetVector(PropertyToID(name));
        public static Vector4 GetGlobalVector(int id) => globals.GetVector(id);
        public static Color GetGlobalColor(string name) => globals.GetColor(PropertyToID(name));
        public static Color GetGlobalColor(int id) => globals.GetColor(id);
        public static Matrix4x4 GetGlobalMatrix(string name) => globals.GetMatrix(PropertyToID(name));
        public static Matrix4x4 GetGlobalMatrix(int id) => globals.GetMatrix(id);
        public static Texture GetGlobalTexture(string name) => globals.GetTexture(PropertyToID(name));
        public static Texture GetGlobalTexture(int id) => globals.GetTexture(id);
    }

    public class Material : Object
    {
        internal ShaderProperties props = new ShaderProperties();
        HashSet<string> keywords = new HashSet<string>();
        int queue = -1;

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            if (source == null) return;
            shader = source.shader;
            name = source.name;
            CopyPropertiesFromMaterial(source);
        }

        public Shader shader { get; set; }

        public int renderQueue
        {
            get => queue >= 0 ? queue : (shader != null ? shader.renderQueue : 2000);
            set => queue = value;
        }

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }

        public string[] shaderKeywords
        {
            get { var a = new string[keywords.Count]; keywords.CopyTo(a); return a; }
            set { keywords = new HashSet<string>(value ?? new string[0]); }
        }

        /// <summary>
        /// This is fixed at 1 here, while in Unity it is the number of passes in the shader.
        /// </summary>
        public int passCount => 1;

        static int Id(string name) => Shader.PropertyToID(name);

        public void SetFloat(string name, float value) { props.Set(Id(name), value); }
        public void SetFloat(int id, float value) { props.Set(id, value); }
        public void SetInt(string name, int value) { props.Set(Id(name), (float)value); }
        public void SetInt(int id, int value) { props.Set(id, (float)value); }
        public void SetColor(string name, Color value) { props.Set(Id(name), (Vector4)value); }
        public void SetColor(int id, Color value) { props.Set(id, (Vector4)value); }
        public void SetVector(string name, Vector4 value) { props.Set(Id(name), value); }
        public void SetVector(int id, Vector4 value) { props.Set(id, value); }
        public void SetMatrix(string name, Matrix4x4 value) { props.Set(Id(name), value); }
        public void SetMatrix(int id, Matrix4x4 value) { props.Set(id, value); }
        public void SetTexture(string name, Texture value) { props.Set(Id(name), value); }
        public void SetTexture(int id, Texture value) { props.Set(id, value); }
        public void SetBuffer(string name, ComputeBuffer value) { props.Set(Id(name), value); }
        public void SetBuffer(int id, ComputeBuffer value) { props.Set(id, value); }
        /// <summary>
        /// Each call stores a copy of the full length it is given. In Unity, an array property's
        /// length is fixed by its first set, and later, longer arrays are cut to that length.
        /// </summary>
        public void SetFloatArray(string name, float[] values) { props.SetArray(Id(name), values, values.Length); }
        public void SetFloatArray(int id, float[] values) { props.SetArray(id, values, values.Length); }
        public void SetFloatArray(string name, List<float> values) { props.SetArray(Id(name), values.ToArray(), values.Count); }
        public void SetVectorArray(string name, Vector4[] values) { props.SetArray(Id(name), values, values.Length); }
        public void SetVectorArray(int id, Vector4[] values) { props.SetArray(id, values, values.Length); }
        public void SetVectorArray(string name, List<Vector4> values) { props.SetArray(Id(name), values.ToArray(), values.Count); }
        public void SetColorArray(string name, Color[] values) { props.SetArray(Id(name), values, values.Length); }
        public void SetMatrixArray(string name, Matrix4x4[] values) { props.SetArray(Id(name), values, values.Length); }
        public void SetTextureOffset(string name, Vector2 value) { var st = ST(name); SetVector(name + "_ST", new Vector4(st.x, st.y, value.x, value.y)); }
        public void SetTextureScale(string name, Vector2 value) { var st = ST(name); SetVector(name + "_ST", new Vector4(value.x, value.y, st.z, st.w)); }

        public float GetFloat(string name) => props.GetFloat(Id(name));
        public float GetFloat(int id) => props.GetFloat(id);
        public int GetInt(string name) => (int)props.GetFloat(Id(name));
        public int GetInt(int id) => (int)props.GetFloat(id);
        public Color GetColor(string name) => props.GetColor(Id(name));
        public Color GetColor(int id) => props.GetColor(id);
        public Vector4 GetVector(string name) => props.GetVector(Id(name));
        public Vector4 GetVector(int id) => props.GetVector(id);
        public Matrix4x4 GetMatrix(string name) => props.GetMatrix(Id(name));
        public Matrix4x4 GetMatrix(int id) => props.GetMatrix(id);
        public Texture GetTexture(string name) => props.GetTexture(Id(name));
        public Texture GetTexture(int id) => props.GetTexture(id);
        public float[] GetFloatArray(string name) => props.GetArray<float>(Id(name));
        public Vector4[] GetVectorArray(string name) => props.GetArray<Vector4>(Id(name));
        public Vector2 GetTextureOffset(string name) { var st = ST(name); return new Vector2(st.z, st.w); }
        public Vector2 GetTextureScale(string name) { var st = ST(name); return new Vector2(st.x, st.y); }

        Vector4 ST(string name) => props.Get(Id(name + "_ST"), new Vector4(1f, 1f, 0f, 0f));

        // Without shader sources a material has the properties that were set on it.
        public bool HasProperty(string name) => props.Has(Id(name));
        public bool HasProperty(int id) => props.Has(id);

        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);

        /// <summary>
        /// This only checks the pass index against passCount and activates nothing. In Unity it
        /// sets up the pass for immediate-mode drawing.
        /// </summary>
        public bool SetPass(int pass) => pass >= 0 && pass < passCount;

        public void CopyPropertiesFromMaterial(Material mat)
        {
            if (mat == null) return;
            props = new ShaderProperties();
            props.CopyFrom(mat.props);
            keywords = new HashSet<string>(mat.keywords);
            queue = mat.queue;
        }
    }

    public sealed class MaterialPropertyBlock
    {
        readonly ShaderProperties props = new ShaderProperties();

        public bool isEmpty => props.Count == 0;
        public void Clear() { props.Clear(); }

        static int Id(string name) => Shader.PropertyToID(name);

        public void SetFloat(string name, float value) { props.Set(Id(name), value); }
        public void SetFloat(int id, float value) { props.Set(id, value); }
        public void SetInt(string name, int value) { props.Set(Id(name), (float)value); }
        public void SetInt(int id, int value) { props.Set(id, (float)value); }
        public void SetColor(string name, Color value) { props.Set(Id(name), (Vector4)value); }
        public void SetColor(int id, Color value) { props.Set(id, (Vector4)value); }
        public void SetVector(string name, Vector4 value) { props.Set(Id(name), value); }
        public void SetVector(int id, Vector4 value) { props.Set(id, value); }
        public void SetMatrix(string name, Matrix4x4 value) { props.Set(Id(name), value); }
        public void SetMatrix(int id, Matrix4x4 value) { props.Set(id, value); }
        public void SetTexture(string name, Texture value) { props.Set(Id(name), value); }
        public void SetTexture(int id, Texture value) { props.Set(id, value); }
        public void SetBuffer(string name, ComputeBuffer value) { props.Set(Id(name), value); }
        public void SetBuffer(int id, ComputeBuffer value) { props.Set(id, value); }
        public void SetFloatArray(string name, float[] values) { props.SetArray(Id(name), values, values.Length); }
        public void SetVectorArray(string name, Vector4[] values) { props.SetArray(Id(name), values, values.Length); }

        public float GetFloat(string name) => props.GetFloat(Id(name));
        public float GetFloat(int id) => props.GetFloat(id);
        public int GetInt(string name) => (int)props.GetFloat(Id(name));
        public Color GetColor(string name) => props.GetColor(Id(name));
        public Vector4 GetVector(string name) => props.GetVector(Id(name));
        public Vector4 GetVector(int id) => props.GetVector(id);
        public Matrix4x4 GetMatrix(string name) => props.GetMatrix(Id(name));
        public Matrix4x4 GetMatrix(int id) => props.GetMatrix(id);
        public Texture GetTexture(string name) => props.GetTexture(Id(name));
        public bool HasProperty(string name) => props.Has(Id(name));

        internal void CopyTo(MaterialPropertyBlock other) { other.props.Clear(); other.props.CopyFrom(props); }
    }
}
