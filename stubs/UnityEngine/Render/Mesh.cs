// Part of the stand-in for the Unity engine: Mesh (real data), MeshFilter and the renderers (Renderer, MeshRenderer, LineRenderer, TrailRenderer) that keep their state and draw nothing.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum MeshTopology { Triangles = 0, Quads = 2, Lines = 3, LineStrip = 4, Points = 5 }
    public enum PrimitiveType { Sphere = 0, Capsule = 1, Cylinder = 2, Cube = 3, Plane = 4, Quad = 5 }
    public enum LineAlignment { View = 0, Local = 1, TransformZ = 1 }

    public sealed class Mesh : Object
    {
        Vector3[] verts = new Vector3[0];
        Vector3[] norms = new Vector3[0];
        Vector4[] tans = new Vector4[0];
        Color[] cols = new Color[0];
        /// <summary>
        /// Only four UV channels are kept, so SetUVs and GetUVs with channel 4 or higher throw
        /// IndexOutOfRangeException. Unity accepts channels up to 7.
        /// </summary>
        readonly Vector2[][] uvs = { new Vector2[0], new Vector2[0], new Vector2[0], new Vector2[0] };
        List<int[]> indices = new List<int[]> { new int[0] };
        List<MeshTopology> topologies = new List<MeshTopology> { MeshTopology.Triangles };

        public Mesh() { }

        static T[] Copy<T>(T[] a) => a == null ? new T[0] : (T[])a.Clone();

        public Vector3[] vertices { get => Copy(verts); set { verts = Copy(value); RecalculateBounds(); } }
        public Vector3[] normals { get => Copy(norms); set => norms = Copy(value); }
        public Vector4[] tangents { get => Copy(tans); set => tans = Copy(value); }
        public Color[] colors { get => Copy(cols); set => cols = Copy(value); }
        public Color32[] colors32
        {
            get { var a = new Color32[cols.Length]; for (int i = 0; i < a.Length; i++) a[i] = cols[i]; return a; }
            set { cols = new Color[value?.Length ?? 0]; for (int i = 0; i < cols.Length; i++) cols[i] = value[i]; }
        }
        public Vector2[] uv { get => Copy(uvs[0]); set => uvs[0] = Copy(value); }
        public Vector2[] uv2 { get => Copy(uvs[1]); set => uvs[1] = Copy(value); }
        public Vector2[] uv3 { get => Copy(uvs[2]); set => uvs[2] = Copy(value); }
        public Vector2[] uv4 { get => Copy(uvs[3]); set => uvs[3] = Copy(value); }
        public int vertexCount => verts.Length;
        public Bounds bounds { get; set; }
        /// <summary>
        /// This is always true here, even after UploadMeshData(true), which in Unity makes the mesh
        /// unreadable.
        /// </summary>
        public bool isReadable => true;

        public int subMeshCount
        {
            get => indices.Count;
            set
            {
                value = Math.Max(0, value);
                while (indices.Count > value) { indices.RemoveAt(indices.Count - 1); topologies.RemoveAt(topologies.Count - 1); }
                while (indices.Count < value) { indices.Add(new int[0]); topologies.Add(MeshTopology.Triangles); }
            }
        }

        // All triangle submeshes, one after another.
        public int[] triangles
        {
            get
            {
                var all = new List<int>();
                for (int i = 0; i < indices.Count; i++) if (topologies[i] == MeshTopology.Triangles) all.AddRange(indices[i]);
                return all.ToArray();
            }
            set
            {
                subMeshCount = 1;
                SetIndices(value, MeshTopology.Triangles, 0, true);
            }
        }

        public void SetIndices(int[] indices, MeshTopology topology, int submesh) => SetIndices(indices, topology, submesh, true);
        public void SetIndices(int[] indices, MeshTopology topology, int submesh, bool calculateBounds)
        {
            if (submesh < 0) throw new IndexOutOfRangeException("Specified sub mesh is out of range.");
            // A submesh past the end grows subMeshCount here, and indices are not checked against
            // the vertex count. Unity reports both of these as errors instead.
            if (submesh >= subMeshCount) subMeshCount = submesh + 1;
            this.indices[submesh] = Copy(indices);
            topologies[submesh] = topology;
            if (calculateBounds) RecalculateBounds();
        }
        public void SetIndices(List<int> indices, MeshTopology topology, int submesh, bool calculateBounds = true) => SetIndices(indices.ToArray(), topology, submesh, calculateBounds);

        public int[] GetIndices(int submesh) => Copy(indices[submesh]);
        public uint GetIndexCount(int submesh) => (uint)indices[submesh].Length;
        public uint GetIndexStart(int submesh) { uint start = 0; for (int i = 0; i < submesh; i++) start += (uint)indices[i].Length; return start; }
        /// <summary>
        /// This is always 0, since no base vertex is stored. Unity returns the base vertex given
        /// when the submesh's indices were set.
        /// </summary>
        public uint GetBaseVertex(int submesh) => 0u;
        public MeshTopology GetTopology(int submesh) => topologies[submesh];
        public int[] GetTriangles(int submesh) => topologies[submesh] == MeshTopology.Triangles ? Copy(indices[submesh]) : new int[0];
        public void SetTriangles(int[] triangles, int submesh) => SetIndices(triangles, MeshTopology.Triangles, submesh, true);
        public void SetTriangles(int[] triangles, int submesh, bool calculateBounds) => SetIndices(triangles, MeshTopology.Triangles, submesh, calculateBounds);
        public void SetTriangles(List<int> triangles, int submesh) => SetIndices(triangles.ToArray(), MeshTopology.Triangles, submesh, true);

        public void SetVertices(List<Vector3> inVertices) => vertices = inVertices.ToArray();
        public void SetNormals(List<Vector3> inNormals) => normals = inNormals.ToArray();
        public void SetTangents(List<Vector4> inTangents) => tangents = inTangents.ToArray();
        public void SetColors(List<Color> inColors) => colors = inColors.ToArray();
        public void SetUVs(int channel, List<Vector2> inUVs) => uvs[channel] = inUVs.ToArray();
        public void SetUVs(int channel, Vector2[] inUVs) => uvs[channel] = Copy(inUVs);
        public void GetVertices(List<Vector3> list) { list.Clear(); list.AddRange(verts); }
        public void GetNormals(List<Vector3> list) { list.Clear(); list.AddRange(norms); }
        public void GetUVs(int channel, List<Vector2> list) { list.Clear(); list.AddRange(uvs[channel]); }
        public void GetColors(List<Color> list) { list.Clear(); list.AddRange(cols); }

        public void Clear() => Clear(true);
        /// <summary>
        /// keepVertexLayout is ignored because the stub keeps no vertex layout, so every array is
        /// emptied either way.
        /// </summary>
        public void Clear(bool keepVertexLayout)
        {
            verts = new Vector3[0]; norms = new Vector3[0]; tans = new Vector4[0]; cols = new Color[0];
            for (int i = 0; i < uvs.Length; i++) uvs[i] = new Vector2[0];
            indices = new List<int[]> { new int[0] };
            topologies = new List<MeshTopology> { MeshTopology.Triangles };
            bounds = default(Bounds);
        }

        public void RecalculateBounds()
        {
            if (verts.Length == 0) { bounds = default(Bounds); return; }
            Vector3 min = verts[0], max = verts[0];
            foreach (var v in verts) { min = Vector3.Min(min, v); max = Vector3.Max(max, v); }
            bounds = new Bounds((min + max) * 0.5f, max - min);
        }

        // Area-weighted face normals summed per vertex.
        public void RecalculateNormals()
        {
            var n = new Vector3[verts.Length];
            for (int s = 0; s < indices.Count; s++)
            {
                if (topologies[s] != MeshTopology.Triangles) continue;
                int[] t = indices[s];
                for (int i = 0; i + 2 < t.Length; i += 3)
                {
                    int a = t[i], b = t[i + 1], c = t[i + 2];
                    if (a >= n.Length || b >= n.Length || c >= n.Length) continue;
                    Vector3 f = Vector3.Cross(verts[b] - verts[a], verts[c] - verts[a]);
                    n[a] += f; n[b] += f; n[c] += f;
                }
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            norms = n;
        }

        /// <summary>
        /// UVs are not used, unlike in Unity, where tangents follow the UV layout. Each tangent is
        /// the normal crossed with world up, or with world right when the normal is nearly
        /// vertical, and w is always 1. For example, normal (0,1,0) has |y| of 1, which is not
        /// below 0.99, so it uses right and gives tangent (0,0,-1,1). A vertex with no normal is
        /// treated as having normal up.
        /// </summary>
        public void RecalculateTangents()
        {
            tans = new Vector4[verts.Length];
            for (int i = 0; i < tans.Length; i++)
            {
                Vector3 nrm = i < norms.Length ? norms[i] : Vector3.up;
                Vector3 t = Vector3.Cross(nrm, Math.Abs(nrm.y) < 0.99f ? Vector3.up : Vector3.right).normalized;
                tans[i] = new Vector4(t.x, t.y, t.z, 1f);
            }
        }

        /// <summary>
        /// These three do nothing here. In Unity, UploadMeshData(true) frees the CPU-side copy, and
        /// Optimize reorders the mesh data for the GPU.
        /// </summary>
        public void MarkDynamic() { }
        public void UploadMeshData(bool markNoLongerReadable) { }
        public void Optimize() { }

        internal Mesh Duplicate()
        {
            var m = new Mesh { verts = Copy(verts), norms = Copy(norms), tans = Copy(tans), cols = Copy(cols), bounds = bounds };
            for (int i = 0; i < uvs.Length; i++) m.uvs[i] = Copy(uvs[i]);
            m.indices = indices.ConvertAll(Copy);
            m.topologies = new List<MeshTopology>(topologies);
            m.name = name;
            return m;
        }
    }

    public class MeshFilter : Component
    {
        Mesh shared;
        [NonSerialized] bool instanced;

        public Mesh sharedMesh { get => shared; set { shared = value; instanced = false; } }

        // As in Unity: the first read makes the filter's own copy of a shared mesh (or a new mesh if none).
        public Mesh mesh
        {
            get
            {
                if (shared == null) { shared = new Mesh(); instanced = true; }
                else if (!instanced) { shared = shared.Duplicate(); shared.name += " Instance"; instanced = true; }
                return shared;
            }
            set { shared = value; instanced = true; }
        }
    }

    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        [NonSerialized] bool[] instanced = new bool[0];
        [NonSerialized] readonly Dictionary<int, MaterialPropertyBlock> blocks = new Dictionary<int, MaterialPropertyBlock>();

        public bool enabled { get; set; } = true;
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        public int lightmapIndex { get; set; } = -1;
        public uint renderingLayerMask { get; set; } = 1;
        public bool allowOcclusionWhenDynamic { get; set; } = true;
        public bool forceRenderingOff { get; set; }
        // Nothing is rendered, so no camera sees it.
        public bool isVisible => false;

        public Material sharedMaterial
        {
            get => shared.Length > 0 ? shared[0] : null;
            set { if (shared.Length == 0) shared = new Material[1]; shared[0] = value; Flags()[0] = false; }
        }

        public Material[] sharedMaterials
        {
            get => (Material[])shared.Clone();
            set { shared = value == null ? new Material[0] : (Material[])value.Clone(); instanced = new bool[shared.Length]; }
        }

        // Which slots already hold this renderer's own copy (not serialized: a clone makes its own).
        bool[] Flags()
        {
            if (instanced == null || instanced.Length != shared.Length) Array.Resize(ref instanced, shared.Length);
            return instanced;
        }

        Material Instance(int i)
        {
            bool[] flags = Flags();
            if (!flags[i] && shared[i] != null)
            {
                var m = new Material(shared[i]);
                m.name = shared[i].name + " (Instance)";
                shared[i] = m;
            }
            flags[i] = true;
            return shared[i];
        }

        // As in Unity: reading gives this renderer's own copies of its materials.
        public Material material
        {
            get => shared.Length > 0 ? Instance(0) : null;
            set { sharedMaterial = value; Flags()[0] = true; }
        }

        public Material[] materials
        {
            get { var a = new Material[shared.Length]; for (int i = 0; i < a.Length; i++) a[i] = Instance(i); return a; }
            set { sharedMaterials = value; bool[] flags = Flags(); for (int i = 0; i < flags.Length; i++) flags[i] = true; }
        }

        /// <summary>
        /// Setting is ignored, and the base renderer reports an empty box at the origin. In Unity,
        /// an assigned localBounds overrides the computed one.
        /// </summary>
        public virtual Bounds localBounds { get => new Bounds(Vector3.zero, Vector3.zero); set { } }

        // World-space box around the local bounds.
        public Bounds bounds
        {
            get
            {
                Bounds lb = localBounds;
                Transform t = transform;
                Vector3 c = t.TransformPoint(lb.center), e = lb.extents, ext = Vector3.zero;
                Vector3[] axes = { t.TransformVector(new Vector3(e.x, 0f, 0f)), t.TransformVector(new Vector3(0f, e.y, 0f)), t.TransformVector(new Vector3(0f, 0f, e.z)) };
                foreach (var a in axes) ext += new Vector3(Math.Abs(a.x), Math.Abs(a.y), Math.Abs(a.z));
                return new Bounds(c, ext * 2f);
            }
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties) => SetPropertyBlock(properties, -1);
        public void SetPropertyBlock(MaterialPropertyBlock properties, int materialIndex)
        {
            if (properties == null) { blocks.Remove(materialIndex); return; }
            var copy = new MaterialPropertyBlock();
            properties.CopyTo(copy);
            blocks[materialIndex] = copy;
        }

        public void GetPropertyBlock(MaterialPropertyBlock dest) => GetPropertyBlock(dest, -1);
        public void GetPropertyBlock(MaterialPropertyBlock dest, int materialIndex)
        {
            if (blocks.TryGetValue(materialIndex, out var b)) b.CopyTo(dest); else dest.Clear();
        }

        public bool HasPropertyBlock() => blocks.Count > 0;
    }

    public class MeshRenderer : Renderer
    {
        public Mesh additionalVertexStreams { get; set; }

        public override Bounds localBounds
        {
            get { var f = GetComponent<MeshFilter>(); return f != null && f.sharedMesh != null ? f.sharedMesh.bounds : default(Bounds); }
            set { }
        }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];

        public int positionCount
        {
            get => points.Length;
            set { var p = points; Array.Resize(ref p, Math.Max(0, value)); points = p; }
        }

        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public bool useWorldSpace { get; set; } = true;
        public bool loop { get; set; }
        public LineAlignment alignment { get; set; }
        public int numCapVertices { get; set; }
        public int numCornerVertices { get; set; }

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= points.Length) throw new ArgumentOutOfRangeException(nameof(index));
            points[index] = position;
        }

        public Vector3 GetPosition(int index) => points[index];

        public void SetPositions(Vector3[] positions)
        {
            int n = Math.Min(positions.Length, points.Length);
            Array.Copy(positions, points, n);
        }

        public int GetPositions(Vector3[] positions)
        {
            int n = Math.Min(positions.Length, points.Length);
            Array.Copy(points, positions, n);
            return n;
        }

        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public void SetVertexCount(int count) { positionCount = count; }

        /// <summary>
        /// This is the box around the points only, with no line width added, unlike Unity's line
        /// bounds. For example, points (0,0,0) and (2,4,0) give center (1,2,0) and size (2,4,0).
        /// </summary>
        public override Bounds localBounds
        {
            get
            {
                if (points.Length == 0) return default(Bounds);
                Vector3 min = points[0], max = points[0];
                foreach (var p in points) { min = Vector3.Min(min, p); max = Vector3.Max(max, p); }
                return new Bounds((min + max) * 0.5f, max - min);
            }
            set { }
        }
    }

    public class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public float minVertexDistance { get; set; } = 0.1f;
        public bool emitting { get; set; } = true;
        public bool autodestruct { get; set; }
        // No trail is built while nothing moves through a renderer; Clear drops what there is.
        public int positionCount { get; private set; }
        public void Clear() { positionCount = 0; }
    }
}
