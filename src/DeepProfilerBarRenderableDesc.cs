/*
 * Draws profiler bars through a GenericRenderer with its own material copy and maps the mouse back
 * to a recorded main-thread sample. Init loads the material and mesh, copies the material,
 * refreshes entry names and builds the renderer. RefreshColorConfig then colors each entry by
 * keyword and uploads the colors to the material as a compute buffer, and Free releases the
 * buffers and the material copy. Picking turns each sample's counters into milliseconds after
 * frameStartCounter and compares them with a time taken from the mouse x inside viewportRect.
 */
using static DeepProfiler;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Adds the keyword-to-color rules that RefreshColorConfig reads.
/// </summary>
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
    /// <summary>
    /// One color per entry, indexed from DPEntry.Supervisor, uploaded to the material's _BarColors.
    /// </summary>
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
    /// <summary>
    /// The span that viewportRect's width covers, in the unit of timeStart; PickSample compares the
    /// resulting time against sample times in milliseconds.
    /// </summary>
    public double timeScale;
    public double timeStart;
    public uint threadOrdinalStart;
    public uint mainThreadMaxLevel;
    public uint extraThreadOffset;
    public uint showScrollBar;

    // The sample a click lands on, with the thread it ran on.
    public class ContextEntry
    {
        public int thread;
        public DeepProfilerSample mainSample;
    }

    // The main-thread sample under the mouse at the given level (-1: the deepest one), or null.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ContextEntry PickSample(int wantedLevel)
    {
        Vector2 mouse = Input.mousePosition;
        // Returns null when the mouse is outside the viewport, the width is not positive, no pools
        // exist, or frequency is not positive; that last check keeps the division below from
        // dividing by zero.
        if (!this.viewportRect.Contains(mouse) || this.viewportRect.width <= 0f || DeepProfiler.samplePools == null || DeepProfiler.frequency <= 0L)
        {
            return null;
        }
        // Example: a viewport starting at x 100 and 400 wide, timeStart 2, timeScale 8: a mouse x
        // of 200 gives 2 + 0.25 * 8 = 4 ms.
        double time = this.timeStart + (double)((mouse.x - this.viewportRect.xMin) / this.viewportRect.width) * this.timeScale;
        // Rows are counted down from the top: height 100 with mainThreadMaxLevel 4 makes 20-pixel
        // rows, and a mouse 55 pixels below yMax lands on level 2.
        int mouseLevel = (int)((this.viewportRect.yMax - mouse.y) / (this.viewportRect.height / (float)(this.mainThreadMaxLevel + 1u)));
        int level = wantedLevel < 0 ? mouseLevel : wantedLevel;
        int cursor;
        DeepProfilerSample[] samples = DeepProfiler.GetSamples(-1, out cursor);
        // Only slot 0 is searched and the first match in pool order wins, so thread is always -1.
        for (int i = 0; i < cursor; i++)
        {
            double start = (double)(samples[i].startCounter - DeepProfiler.frameStartCounter) * 1000.0 / (double)DeepProfiler.frequency;
            double end = (double)(samples[i].endCounter - DeepProfiler.frameStartCounter) * 1000.0 / (double)DeepProfiler.frequency;
            if (samples[i].level == level && start <= time && time <= end)
            {
                return new ContextEntry { thread = -1, mainSample = samples[i] };
            }
        }
        return null;
    }

    // A click on a nested sample is a slice of time of its entry; a click on a top-level sample is the bar itself.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public InteractableEntry PickInteractEntry(DPEntry? highlightEntry)
    {
        ContextEntry picked = this.PickSample(-1);
        if (picked == null)
        {
            return new InteractableEntry(DeepProfilerBarType.None, highlightEntry ?? DPEntry.None);
        }
        DeepProfilerBarType type = picked.mainSample.level == 0 ? DeepProfilerBarType.BarSlice : DeepProfilerBarType.TimeSlice;
        return new InteractableEntry(type, picked.mainSample.type);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ContextEntry PickContextEntry()
    {
        // Only top-level samples are picked, whatever row the mouse is on.
        return this.PickSample(0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Init(DeepProfilerBarRenderableDesc desc)
    {
        this.renderableDesc = desc;
        var materialAsset = AssetBank.GetInEditorAssetCommon<Material>(desc.materialAssetRef, false);
        var meshAsset = AssetBank.GetInEditorAssetCommon<Mesh>(desc.meshAssetRef);
        // A material copy, so SetBuffer in RefreshColorConfig and Destroy in Free touch only this
        // renderer's material.
        this.material = UnityEngine.Object.Instantiate(materialAsset);
        // Names are refreshed here so that keyword matching in RefreshColorConfig reads the
        // current ones.
        DeepProfiler.RefreshStringConfig();
        // The bounds are a 1000-unit cube at the origin; the uint array holds 0 followed by
        // submesh 0's index count, index start and base vertex.
        this.barRenderer = new GenericRenderer<DeepProfilerBarRD>(new Bounds(UnityEngine.Vector3.zero, new UnityEngine.Vector3(1000, 1000, 1000)), new uint[] { 0, meshAsset.GetIndexCount(0), meshAsset.GetIndexStart(0), meshAsset.GetBaseVertex(0) }, materialAsset.renderQueue, meshAsset, material, UnityEngine.Rendering.ShadowCastingMode.Off, 0, LayerMask.NameToLayer(desc.layerName));

        this.showScrollBar = 1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Free()
    {
        // Each field is nulled after release, so a second call finds nothing left to release.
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
            // Every rule is tested and a later match overwrites an earlier one: a name matching
            // rules 1 and 3 ends with rule 3's color, and no match leaves it white.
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

        // The stride of 16 bytes is one Color of four floats; the old buffer is released first, so
        // each refresh keeps only one buffer.
        this.barColorBuffer = new ComputeBuffer(entryCount, 16);
        this.barColorBuffer.SetData(this.barColors);
        this.material.SetBuffer("_BarColors", this.barColorBuffer);
    }
}
