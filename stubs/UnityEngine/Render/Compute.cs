// Part of the stand-in for the Unity engine: ComputeBuffer (data kept as bytes), ComputeShader (values kept, dispatch runs nothing) and Graphics (draws nothing).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UnityEngine.Rendering;

namespace UnityEngine
{
    [Flags]
    public enum ComputeBufferType { Default = 0, Raw = 1, Append = 2, Counter = 4, Constant = 8, Structured = 16, IndirectArguments = 256 }

    public enum ComputeBufferMode { Immutable = 0, Dynamic = 1, Circular = 2, StreamOut = 3, SubUpdates = 4 }

    public sealed class ComputeBuffer : IDisposable
    {
        static readonly ConcurrentDictionary<Type, int> sizes = new ConcurrentDictionary<Type, int>();
        byte[] data;
        bool released;

        public ComputeBuffer(int count, int stride) : this(count, stride, ComputeBufferType.Default, ComputeBufferMode.Immutable) { }
        public ComputeBuffer(int count, int stride, ComputeBufferType type) : this(count, stride, type, ComputeBufferMode.Immutable) { }
        public ComputeBuffer(int count, int stride, ComputeBufferType type, ComputeBufferMode usage)
        {
            if (count <= 0) throw new ArgumentException("Attempting to create a zero length compute buffer", nameof(count));
            if (stride <= 0) throw new ArgumentException("Attempting to create a compute buffer with a non-positive stride", nameof(stride));
            this.count = count;
            this.stride = stride;
            this.type = type;
            mode = usage;
        }

        public int count { get; }
        public int stride { get; }
        public ComputeBufferType type { get; }
        public ComputeBufferMode mode { get; }
        public string name { get; set; }
        public bool IsValid() => !released;
        public void Release() { released = true; data = null; }
        public void Dispose() { Release(); }
        /// <summary>
        /// This stub always returns IntPtr.Zero, whereas Unity returns the graphics API's native
        /// pointer to the buffer's GPU resource.
        /// </summary>
        public IntPtr GetNativeBufferPtr() => IntPtr.Zero;
        /// <summary>
        /// The value is ignored here, whereas Unity sets the hidden counter of an Append or Counter
        /// buffer to it.
        /// </summary>
        public void SetCounterValue(uint counterValue) { }

        static int ElementSize(Array a) => sizes.GetOrAdd(a.GetType().GetElementType(), t =>
            (int)typeof(Unsafe).GetMethod(nameof(Unsafe.SizeOf)).MakeGenericMethod(t).Invoke(null, null));

        // The bytes are allocated on first use.
        byte[] Live => released ? throw new InvalidOperationException("The compute buffer has been released") : data ??= new byte[(long)count * stride];

        public void SetData(Array data) { if (data == null) throw new ArgumentNullException(nameof(data)); SetData(data, 0, 0, data.Length); }
        public void SetData<T>(List<T> data) where T : struct => SetData(data.ToArray());
        public void SetData<T>(List<T> data, int managedBufferStartIndex, int computeBufferStartIndex, int count) where T : struct
            => SetData(data.ToArray(), managedBufferStartIndex, computeBufferStartIndex, count);

        public void SetData(Array data, int managedBufferStartIndex, int computeBufferStartIndex, int count)
        {
            Copy(data, managedBufferStartIndex, computeBufferStartIndex, count, true);
        }

        public void GetData(Array data) { if (data == null) throw new ArgumentNullException(nameof(data)); GetData(data, 0, 0, data.Length); }

        public void GetData(Array data, int managedBufferStartIndex, int computeBufferStartIndex, int count)
        {
            Copy(data, managedBufferStartIndex, computeBufferStartIndex, count, false);
        }

        // Offsets and counts are in elements of the managed array's type, as in Unity.
        void Copy(Array array, int managedStart, int bufferStart, int n, bool toBuffer)
        {
            if (array == null) throw new ArgumentNullException(nameof(array));
            byte[] bytes = Live;
            int size = ElementSize(array);
            if (managedStart < 0 || bufferStart < 0 || n < 0 || managedStart + n > array.Length)
                throw new ArgumentOutOfRangeException(nameof(managedStart), "Bad indices/count arguments");
            long offset = (long)bufferStart * size, length = (long)n * size;
            if (offset + length > bytes.Length) length = Math.Max(0, bytes.Length - offset);
            if (length == 0) return;
            GCHandle h = GCHandle.Alloc(array, GCHandleType.Pinned);
            try
            {
                IntPtr p = h.AddrOfPinnedObject() + managedStart * size;
                if (toBuffer) Marshal.Copy(p, bytes, (int)offset, (int)length);
                else Marshal.Copy(bytes, (int)offset, p, (int)length);
            }
            finally { h.Free(); }
        }

        /// <summary>
        /// Nothing is copied here, whereas Unity writes the source buffer's append or counter value
        /// into the destination buffer at the given byte offset.
        /// </summary>
        public static void CopyCount(ComputeBuffer src, ComputeBuffer dst, int dstOffsetBytes) { }
    }

    public class ComputeShader : Object
    {
        readonly Dictionary<string, int> kernels = new Dictionary<string, int>();
        readonly Dictionary<int, ShaderProperties> kernelValues = new Dictionary<int, ShaderProperties>();
        readonly ShaderProperties values = new ShaderProperties();
        readonly HashSet<string> keywords = new HashSet<string>();

        /// <summary>
        /// Any name, including null or one that no shader declares, is given a new index (the
        /// number of names seen before it), whereas Unity throws an ArgumentException when the
        /// shader has no kernel of that name.
        /// </summary>
        public int FindKernel(string name)
        {
            if (!kernels.TryGetValue(name ?? string.Empty, out int k)) { k = kernels.Count; kernels[name ?? string.Empty] = k; }
            return k;
        }

        /// <summary>
        /// True here only for names already passed to FindKernel, whereas Unity checks the compiled
        /// shader for the kernel.
        /// </summary>
        public bool HasKernel(string name) => kernels.ContainsKey(name ?? string.Empty);

        /// <summary>
        /// The sizes are fixed at 64, 1 and 1 for every index here, whereas Unity returns the
        /// numthreads values declared by that kernel and throws for an invalid index.
        /// </summary>
        public void GetKernelThreadGroupSizes(int kernelIndex, out uint x, out uint y, out uint z) { x = 64; y = 1; z = 1; }

        ShaderProperties Kernel(int k)
        {
            if (!kernelValues.TryGetValue(k, out var p)) kernelValues[k] = p = new ShaderProperties();
            return p;
        }

        static int Id(string name) => Shader.PropertyToID(name);

        public void SetBuffer(int kernelIndex, string name, ComputeBuffer buffer) { Kernel(kernelIndex).Set(Id(name), buffer); }
        public void SetBuffer(int kernelIndex, int nameID, ComputeBuffer buffer) { Kernel(kernelIndex).Set(nameID, buffer); }
        public void SetTexture(int kernelIndex, string name, Texture texture) { Kernel(kernelIndex).Set(Id(name), texture); }
        public void SetTexture(int kernelIndex, int nameID, Texture texture) { Kernel(kernelIndex).Set(nameID, texture); }
        public void SetInt(string name, int val) { values.Set(Id(name), (float)val); }
        public void SetInt(int nameID, int val) { values.Set(nameID, (float)val); }
        public void SetBool(string name, bool val) { values.Set(Id(name), val ? 1f : 0f); }
        public void SetFloat(string name, float val) { values.Set(Id(name), val); }
        public void SetFloat(int nameID, float val) { values.Set(nameID, val); }
        public void SetVector(string name, Vector4 val) { values.Set(Id(name), val); }
        public void SetVector(int nameID, Vector4 val) { values.Set(nameID, val); }
        public void SetMatrix(string name, Matrix4x4 val) { values.Set(Id(name), val); }
        public void SetMatrix(int nameID, Matrix4x4 val) { values.Set(nameID, val); }
        public void SetInts(string name, params int[] vals) { values.SetArray(Id(name), vals, vals.Length); }
        public void SetFloats(string name, params float[] vals) { values.SetArray(Id(name), vals, vals.Length); }
        public void SetVectorArray(string name, Vector4[] vals) { values.SetArray(Id(name), vals, vals.Length); }
        public void SetMatrixArray(string name, Matrix4x4[] vals) { values.SetArray(Id(name), vals, vals.Length); }
        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);

        // No GPU: dispatching runs nothing.
        public void Dispatch(int kernelIndex, int threadGroupsX, int threadGroupsY, int threadGroupsZ) { }
        public void DispatchIndirect(int kernelIndex, ComputeBuffer argsBuffer) { }
        public void DispatchIndirect(int kernelIndex, ComputeBuffer argsBuffer, uint argsOffset) { }
    }

    // Drawing calls: nothing is drawn.
    public static class Graphics
    {
        public static RenderTexture activeRenderTexture => RenderTexture.active;

        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) { }
        public static void Blit(Texture source, Material mat, int pass = -1) { }
        public static void Blit(Texture source, RenderTexture dest, Vector2 scale, Vector2 offset) { }

        public static void SetRenderTarget(RenderTexture rt) { RenderTexture.active = rt; }
        /// <summary>
        /// Neither overload records the target here, whereas Unity binds the buffer or texture as a
        /// random-write target for the following draws.
        /// </summary>
        public static void SetRandomWriteTarget(int index, ComputeBuffer uav) { }
        public static void SetRandomWriteTarget(int index, RenderTexture uav) { }
        public static void ClearRandomWriteTargets() { }

        public static void DrawMesh(Mesh mesh, Vector3 position, Quaternion rotation, Material material, int layer, Camera camera = null, int submeshIndex = 0, MaterialPropertyBlock properties = null, bool castShadows = true, bool receiveShadows = true) { }
        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer, Camera camera = null, int submeshIndex = 0, MaterialPropertyBlock properties = null, bool castShadows = true, bool receiveShadows = true) { }
        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer, Camera camera, int submeshIndex, MaterialPropertyBlock properties, ShadowCastingMode castShadows, bool receiveShadows = true) { }
        public static void DrawMeshNow(Mesh mesh, Matrix4x4 matrix) { }
        public static void DrawMeshNow(Mesh mesh, Vector3 position, Quaternion rotation) { }
        public static void DrawMeshInstanced(Mesh mesh, int submeshIndex, Material material, Matrix4x4[] matrices, int count = -1, MaterialPropertyBlock properties = null, ShadowCastingMode castShadows = ShadowCastingMode.On, bool receiveShadows = true, int layer = 0, Camera camera = null) { }
        public static void DrawMeshInstanced(Mesh mesh, int submeshIndex, Material material, List<Matrix4x4> matrices, MaterialPropertyBlock properties = null, ShadowCastingMode castShadows = ShadowCastingMode.On, bool receiveShadows = true, int layer = 0, Camera camera = null) { }
        public static void DrawMeshInstancedIndirect(Mesh mesh, int submeshIndex, Material material, Bounds bounds, ComputeBuffer bufferWithArgs, int argsOffset = 0, MaterialPropertyBlock properties = null, ShadowCastingMode castShadows = ShadowCastingMode.On, bool receiveShadows = true, int layer = 0, Camera camera = null) { }
        public static void DrawProcedural(Material material, Bounds bounds, MeshTopology topology, int vertexCount, int instanceCount = 1, Camera camera = null, MaterialPropertyBlock properties = null, ShadowCastingMode castShadows = ShadowCastingMode.On, bool receiveShadows = true, int layer = 0) { }
        public static void DrawProceduralIndirect(Material material, Bounds bounds, MeshTopology topology, ComputeBuffer bufferWithArgs, int argsOffset = 0, Camera camera = null, MaterialPropertyBlock properties = null, ShadowCastingMode castShadows = ShadowCastingMode.On, bool receiveShadows = true, int layer = 0) { }
        public static void DrawProceduralNow(MeshTopology topology, int vertexCount, int instanceCount = 1) { }
        public static void DrawProceduralIndirectNow(MeshTopology topology, ComputeBuffer bufferWithArgs, int argsOffset = 0) { }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
}

namespace UnityEngine.Experimental.Rendering
{
    public enum GraphicsFormat { None = 0, R8G8B8A8_UNorm = 8, R8G8B8A8_SRGB = 4, R16G16B16A16_SFloat = 48, R32G32B32A32_SFloat = 52 }
}
