using static DeepProfiler;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class DeepProfilerBarRenderableDesc : RenderableObjectDesc
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DeepProfilerBarRenderableDesc()
    {
    }
    public DeepProfilerBarColorConfigNode[] colorConfig;
}

public class DeepProfilerBarRenderer
{
    public UnityEngine.Color[] barColors;
    public uint[] ordinalMappingTable;

    public GenericRenderer<DeepProfilerBarRD> barRenderer;
    public Material material;
    public ComputeBuffer barColorBuffer;
    public ComputeBuffer ordinalMappingBuffer;

    public DeepProfilerBarRenderableDesc renderableDesc;

    public int highlightEntryId;
    public DPEntry highlightEntryType;
    public Rect viewportRect;
    public Rect hoverTipRect;
    public Rect maskPanelRect;
    public Rect blocksGroupRect;
    public float alphaScale;
    public double timeScale;
    public double timeStart;
    public uint threadOrdinalStart;
    public uint mainThreadMaxLevel;
    public uint extraThreadOffset;
    public uint showScrollBar;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Init(DeepProfilerBarRenderableDesc desc)
    {
        this.renderableDesc = desc;
        var materialAsset = AssetBank.GetInEditorAssetCommon<Material>(desc.materialAssetRef, false);
        var meshAsset = AssetBank.GetInEditorAssetCommon<Mesh>(desc.meshAssetRef);
        this.material = UnityEngine.Object.Instantiate(materialAsset);
        DeepProfiler.RefreshStringConfig();
        this.barRenderer = new GenericRenderer<DeepProfilerBarRD>(new Bounds(UnityEngine.Vector3.zero, new UnityEngine.Vector3(1000, 1000, 1000)), new uint[] { 0, meshAsset.GetIndexCount(0), meshAsset.GetIndexStart(0), meshAsset.GetBaseVertex(0) }, materialAsset.renderQueue, meshAsset, material, UnityEngine.Rendering.ShadowCastingMode.Off, 0, LayerMask.NameToLayer(desc.layerName));

        this.showScrollBar = 1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Free()
    {
        if (this.barColorBuffer != null) this.barColorBuffer.Release();
        this.barColorBuffer = null;
        if (this.ordinalMappingBuffer != null) this.ordinalMappingBuffer.Release();
        this.ordinalMappingBuffer = null;
        if (this.material != null) GameObject.Destroy(this.material);
        this.material = null;
        this.renderableDesc = null;
        this.barRenderer = null;
        this.barColors = null;
        this.ordinalMappingTable = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshColorConfig()
    {
        int entryCount = ResStringTable.kZero;
        this.barColors = new UnityEngine.Color[entryCount];
        for (int i = 0; i < entryCount; i++)
        {
            this.barColors[i] = UnityEngine.Color.white;
            for (int j = 0; j < this.renderableDesc.colorConfig.Length; j++)
            {
                var entryName = DeepProfiler.entryNames[(int)DPEntry.Supervisor + i];
                if (entryName.Contains(this.renderableDesc.colorConfig[j].barEntryKeywords))
                {
                    this.barColors[i] = this.renderableDesc.colorConfig[j].barColor;
                }
            }
        }

        if (this.barColorBuffer != null)
        {
            this.barColorBuffer.Release();
            this.barColorBuffer = null;
        }

        this.barColorBuffer = new ComputeBuffer(entryCount, 16);
        this.barColorBuffer.SetData(this.barColors);
        this.material.SetBuffer("_BarColors", this.barColorBuffer);
    }
}
