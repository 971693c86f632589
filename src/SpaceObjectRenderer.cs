/*
 * Keeps a growable list of GPU-instanced space objects for one model. Each is stored as a
 * SPACEOBJECT record for a compute buffer, a transform matrix, and a Vector4 whose x carries the
 * astro id. Appending doubles capacity when full, and removal fills the gap with the last entry.
 * Each change re-uploads the whole record pool unless setBuffer is false. Render binds the
 * instance and animation buffers to the material and issues an indirect draw that reads its
 * argument block at argOffset in the shared argument buffer.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Rendering;

public class SpaceObjectRenderer
{
    private SSGPUInstancingManager m_manager;
    private int m_modelId;
    public ModelProto modelProto;
    private PrefabDesc m_objectDesc;
    public BatchRenderer[] lodBatches;
    public ComputeBuffer instBuffer;
    public ComputeBuffer argBuffer;
    public int argOffset;
    public static string[] csKernelNames;
    public int csKernelId;
    public uint csThreads;
    public SPACEOBJECT[] instPool;
    public int instCursor;
    public int instCapacity;
    public int[] instRecycle;
    public int instRecycleCursor;

    public SSGPUInstancingManager manager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return m_manager; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        { m_manager = value; }
    }

    public int modelId
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return m_modelId; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        { m_modelId = value; }
    }

    public PrefabDesc objectDesc
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return m_objectDesc; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        { m_objectDesc = value; }
    }

    // The instances this renderer holds, in the order added (a removed one's place takes the last): their
    // objects and astros, places and matrices. The material they are drawn with.
    public int instLength;
    public Matrix4x4[] matrixPool;
    public Vector4[] entityPool;
    public Material material;
    public Bounds bounds;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Init(SSGPUInstancingManager _manager, int _modelId, PrefabDesc _objectDesc, ComputeBuffer _argBuffer, int _argOffset)
    {
        this.manager = _manager;
        this.modelId = _modelId;
        this.objectDesc = _objectDesc;
        this.argBuffer = _argBuffer;
        this.argOffset = _argOffset;
        this.material = new Material((Shader)null);
        this.instLength = 0;
        // SetInstCapacity must run before SyncInstBuffer, since the upload needs the buffer it
        // allocates.
        this.SetInstCapacity(16);
        this.SyncInstBuffer();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Free()
    {
        if (this.instBuffer != null)
        {
            this.instBuffer.Release();
            this.instBuffer = null;
        }
        this.instPool = null;
        this.matrixPool = null;
        this.entityPool = null;
        this.instLength = 0;
        this.instCapacity = 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SetInstCapacity(int newCapacity)
    {
        // All three pools are resized together, keeping existing entries, so one index addresses
        // the same instance in each.
        System.Array.Resize<SPACEOBJECT>(ref this.instPool, newCapacity);
        System.Array.Resize<Matrix4x4>(ref this.matrixPool, newCapacity);
        System.Array.Resize<Vector4>(ref this.entityPool, newCapacity);
        if (this.instBuffer != null)
        {
            this.instBuffer.Release();
        }
        // The replacement buffer holds no data until SyncInstBuffer, so growth during an AddInst
        // with setBuffer false leaves the GPU copy blank.
        this.instBuffer = new ComputeBuffer(newCapacity, SPACEOBJECT.dataLen);
        this.instCapacity = newCapacity;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SyncInstBuffer()
    {
        // Uploads the full capacity, including the zeroed slots past instLength.
        this.instBuffer.SetData(this.instPool, 0, 0, this.instCapacity);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int AddInst(int objId, int astroId, Vector3 pos, Quaternion rot, bool setBuffer = true)
    {
        if (this.instLength == this.instCapacity)
        {
            // Example: the 17th add at capacity 16 grows the pools and buffer to 32.
            this.SetInstCapacity(this.instCapacity * 2);
        }
        this.instPool[this.instLength] = new SPACEOBJECT { objId = (uint)objId, astroId = (uint)astroId, posx = pos.x, posy = pos.y, posz = pos.z, rotx = rot.x, roty = rot.y, rotz = rot.z, rotw = rot.w };
        this.matrixPool[this.instLength].SetTRS(pos, rot, Vector3.one);
        // The astro id is kept as a float, which holds integers exactly only up to 16777216.
        this.entityPool[this.instLength].x = (float)astroId;
        if (setBuffer)
        {
            this.SyncInstBuffer();
        }
        // Returns the slot index before the increment, so the first instance is 0. Removals may
        // later move an instance to another index.
        return this.instLength++;
    }

    // The last instance takes the removed one's place.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void RemoveInst(int id, bool setBuffer = true)
    {
        if (id < 0 || id >= this.instLength)
        {
            // Out-of-range ids are ignored without error.
            return;
        }
        this.instLength--;
        // Example: with 3 instances, removing id 0 moves the entry at index 2 into slot 0 in every
        // pool, and instLength becomes 2.
        this.instPool[id] = this.instPool[this.instLength];
        this.matrixPool[id] = this.matrixPool[this.instLength];
        this.entityPool[id] = this.entityPool[this.instLength];
        this.instPool[this.instLength] = default(SPACEOBJECT);
        this.entityPool[this.instLength] = default(Vector4);
        if (setBuffer)
        {
            this.SyncInstBuffer();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Clear()
    {
        if (this.instLength > 0)
        {
            // Only the used slots of the record and entity pools are zeroed. The GPU copy keeps
            // the old records until the next SyncInstBuffer.
            System.Array.Clear(this.instPool, 0, this.instLength);
            System.Array.Clear(this.entityPool, 0, this.instLength);
        }
        this.instLength = 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Render(Vector3 camPos, Vector3 camFwd, float camCullDot, ComputeBuffer animBuffer, ComputeBuffer astroBuffer, ComputeBuffer galaxyAstroBuffer)
    {
        if (this.instLength > 0)
        {
            // Bound again on every call because growth replaces instBuffer; an empty list skips
            // drawing entirely.
            this.material.SetBuffer("_InstBuffer", this.instBuffer);
            this.material.SetBuffer("_AnimPool", animBuffer);
            Graphics.DrawMeshInstancedIndirect(null, 0, this.material, this.bounds, this.argBuffer, this.argOffset);
        }
    }
}
