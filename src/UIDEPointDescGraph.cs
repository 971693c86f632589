/*
 * Draws two cropped density graphs and their value labels, one for an SP pair of fields and one
 * for a CP pair, each cut from the _DensityTex texture of a private material copy. _OnInit must
 * run first: it clones both Image materials into mat1 and mat2, which SetSPGraph/SetCPGraph read
 * the texture from and _OnFree destroys. SetSPGraph/SetCPGraph store the low and high bounds and
 * show or hide the graph. SetSPText/SetCPText then replace the sprite with a band chosen from
 * those bounds and the given order value, and write the label texts.
 */
using System;
using System.Runtime.CompilerServices;

using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0649

public class UIDEPointDescGraph : ManualBehaviour
{
    #region SerializedField
    [SerializeField] public Camera uiCamera;
    [SerializeField] public Color noneColor;
    [SerializeField] public Color plannedColor;
    [SerializeField] public Color inProgressColor;
    [SerializeField] public Color builtColor;
    /// <summary>
    /// Whether the SP and CP graphs are shown; SetSPGraph and SetCPGraph set them, and the text
    /// setters only rebuild a sprite while they are true.
    /// </summary>
    [SerializeField] public bool spGraph;
    [SerializeField] public bool cpGraph;
    [SerializeField] public int spGraphPosY;
    [SerializeField] public int cpGraphPosY;

    [SerializeField] public bool hasSpProgress;
    [SerializeField] public RectTransform spRect;
    [SerializeField] public RectTransform spImgRect;
    [SerializeField] public Texture2D spTex;
    [SerializeField] public Image spImg;
    [SerializeField] public Text spPlannedText;
    [SerializeField] public Text spPlannedLabelText;
    [SerializeField] public Text spInProgressText;
    [SerializeField] public Text spInProgressLabelText;
    [SerializeField] public Text spBuiltText;
    [SerializeField] public Text spBuiltLabelText;

    [SerializeField] public bool hasCpProgress;
    [SerializeField] public RectTransform cpRect;
    [SerializeField] public RectTransform cpImgRect;
    [SerializeField] public Texture2D cpTex;
    [SerializeField] public Image cpImg;
    [SerializeField] public Text cpPlannedText;
    [SerializeField] public Text cpPlannedLabelText;
    [SerializeField] public Text cpInProgressText;
    [SerializeField] public Text cpInProgressLabelText;
    [SerializeField] public Text cpBuiltText;
    [SerializeField] public Text cpBuiltLabelText;
    #endregion

    /// <summary>
    /// Bounds stored by SetSPGraph/SetCPGraph; the text setters divide by the high bound, so it
    /// must be non-zero while a graph is enabled.
    /// </summary>
    public float spHigh;
    public float spLow;
    public float cpHigh;
    public float cpLow;
    /// <summary>
    /// Per-instance material copies made in _OnInit; the graph textures are read from them and they
    /// are destroyed in _OnFree.
    /// </summary>
    public Material mat1;
    public Material mat2;

	#region Method Definition
	[MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {

	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
    {
        // Assigning a cloned material keeps changes to this graph's material from reaching the
        // shared asset used by other Images.
        spImg.material = UnityEngine.Object.Instantiate<Material>(spImg.material);
        mat1 = spImg.material;
        cpImg.material = UnityEngine.Object.Instantiate<Material>(cpImg.material);
        mat2 = cpImg.material;
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {
        UnityEngine.Object.Destroy(mat1);
        UnityEngine.Object.Destroy(mat2);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnRegEvent()
    {
		
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUnregEvent()
    {
		
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
        
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
        
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnLateUpdate()
    {
        
    }
    #endregion

    #region Custom Method
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetSPGraph(float lowBound, float highBound, bool enable = true)
    {
        if (enable)
        {
            // The texture is taken from the material each time the graph is enabled, so later
            // sprite cuts use whatever density texture the material holds at that moment.
            spTex = mat1.GetTexture("_DensityTex") as Texture2D;
            spHigh = highBound;
            spLow = lowBound;
            spGraph = true;
        }
        else
        {
            spGraph = false;
            spImg.sprite = null;
        }
        // The graph's container follows the flag in both branches.
        spRect.gameObject.SetActive(spGraph);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetCPGraph(float lowBound, float highBound, bool enable = true)
    {
        if (enable)
        {
            cpTex = mat2.GetTexture("_DensityTex") as Texture2D;
            cpHigh = highBound;
            cpLow = lowBound;
            cpGraph = true;
        }
        else
        {
            cpGraph = false;
            cpImg.sprite = null;
        }
        cpRect.gameObject.SetActive(cpGraph);
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void SetCPText(long totalCpMax, float cpOrder, long totalCp)
    {
        if (cpGraph)
        {
            // Sprite.Create allocates a new Sprite on every call, so the previous one is destroyed
            // before it is replaced.
            if (cpImg.sprite != null) UnityEngine.Object.Destroy(cpImg.sprite);
            // The bottom edge is cpLow/cpHigh and the height is cpOrder*10/cpHigh, both as
            // fractions of the texture; e.g. cpLow 10, cpHigh 100 and cpOrder 3 give a band from
            // 0.1 to 0.4 of the height.
            cpImg.sprite = CutSprite(cpTex, cpLow / cpHigh, cpOrder * 10f / cpHigh);
        }

        cpPlannedLabelText.color = Color.white;
        // The long totals are cast to int before formatting.
        cpPlannedLabelText.text = Utils.IntToString((int)totalCpMax);

        cpBuiltLabelText.color = Color.white;
        cpBuiltLabelText.text = Utils.IntToString((int)totalCp);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetSPText(float totalSpMax, float spOrder, float totalSp)
    {
        if (spGraph)
        {
            if (spImg.sprite != null) UnityEngine.Object.Destroy(spImg.sprite);
            spImg.sprite = CutSprite(spTex, spLow / spHigh, spOrder * 10f / spHigh);
        }
        spPlannedLabelText.color = Color.white;
        // Planned SP is rounded to the nearest integer while built SP is truncated, both with a W
        // suffix.
        spPlannedLabelText.text = Utils.IntToString(Mathf.RoundToInt(totalSpMax)) + " W";
        spBuiltLabelText.color = Color.white;
        spBuiltLabelText.text = Utils.IntToString((int)totalSp) + " W";
    }

    /// <summary>
    /// Returns a sprite covering the full width of tex and a horizontal band given in fractions of
    /// its height, with a bottom-left pivot; returns null when tex is null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Sprite CutSprite(Texture2D tex, float lowBound, float heightDelta)
    {
        if (tex == null) return null;
        // Band height is kept in [0.0001, 1] and the bottom edge in [0.0001, 0.9999], so the
        // rectangle is never empty or below the texture.
        if (heightDelta > 1f) heightDelta = 1f;
        else if (heightDelta < 0.0001f) heightDelta = 0.0001f;
        if (lowBound <= 0f) lowBound = 0.0001f;
        else if (lowBound >= 1f) lowBound = 0.9999f;
        // Trims the band so it ends at the top edge; e.g. lowBound 0.8 with heightDelta 0.5
        // becomes 0.2.
        if (lowBound + heightDelta > 1f) heightDelta = 1f - lowBound;
        // For a 256-pixel-high texture, lowBound 0.8 and heightDelta 0.2 give a rect starting at y
        // 204.8 with height 51.2.
        Rect rect = new Rect(0f, tex.height * lowBound, tex.width, tex.height * heightDelta);
        Vector2 pivot = new Vector2(0f, 0f);
        return Sprite.Create(tex, rect, pivot);
    }
    #endregion

    public VectorLF3[] gaugePoints = new VectorLF3[0];
    public int[] gaugePointHighlights = new int[0];
    public string title;
}
#pragma warning restore 0649
