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
}
