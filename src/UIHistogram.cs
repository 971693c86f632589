/*
 * Draws a bar graph of a float series: a material reads the values from a compute buffer, a UI
 * camera renders into a render texture, and a RawImage shows that texture. _OnInit sizes the
 * texture to graphRect and binds it to both camera and image, and _OnFree unbinds and hands it
 * off. SetHistogram turns one row of a texture's green channel into values for SetData. SetData
 * normalizes them by yMax, uploads a new buffer and totals them. Each frame _OnUpdate handles
 * Ctrl+wheel bar resizing and the hover readout. _OnClose releases the buffer, so data has to be
 * set again after reopening.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using System.Runtime.CompilerServices;

public class UIHistogram : ManualBehaviour
{
	public RectTransform graphRect;
	public RawImage rawImg;
	public Camera uiCamera;
	public Material mat;

	[Header("Graph Settings")]
	[SerializeField] public Texture2D tex;
	/// <summary>
	/// Bar width and gap in pixels; the wheel handler in _OnUpdate keeps both at least 1 and pushes
	/// them to the material as _bar_width and _bar_spacing.
	/// </summary>
	[SerializeField] public int bar_width;
	[SerializeField] public int bar_spacing;
	[SerializeField] public string xUnitString;
	[SerializeField] public string yUnitString;
	[SerializeField] public bool interactable;

	public int graph_width;
	public int graph_height;

	[Header("UIElements")]
	[SerializeField] public Text titleText;
	[SerializeField] public Text xMaxText;
	[SerializeField] public Text yMaxText;
	[SerializeField] public Text xHoverText;
	[SerializeField] public Text yHoverText;
	[SerializeField] public Text sumText;

	public float xMaxVal;
	public float yMaxVal;
	/// <summary>
	/// Sum of the raw values, recomputed by SetData and written to sumText every frame.
	/// </summary>
	public float sumVal;
	public float normalizedYMax;
	/// <summary>
	/// Holds the caller's array itself, not a copy, and the hover text indexes into it.
	/// </summary>
	public float[] dataArr;
	public float[] normalizedDataArr;

	/// <summary>
	/// GPU copy of normalizedDataArr with one float per bar; it is replaced on every SetData and
	/// released on close.
	/// </summary>
	public ComputeBuffer dataBuffer;
	public float fac;

	/// <summary>
	/// Horizontal pitch of one bar: bar_width 3 plus bar_spacing 2 gives 5.
	/// </summary>
	public int unit_width
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return bar_width + bar_spacing;
		}
	}

	/// <summary>
	/// Steps the pitch down to 10, 5 or 1, for example pitch 12 gives 10, pitch 7 gives 5 and pitch
	/// 4 gives 1.
	/// </summary>
	public int division
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (unit_width >= 10)
				return 10;
			if (unit_width >= 5)
				return 5;
			return 1;
		}
	}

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
        // The casts truncate, so a rect 300.7 wide gives 300.
        graph_width = (int)(graphRect.rect.xMax - graphRect.rect.xMin);
        graph_height = (int)(graphRect.rect.yMax - graphRect.rect.yMin);
        // Float colour, no depth buffer; point filtering samples each texel without blending in
        // its neighbours.
        RenderTexture renderTexture = new RenderTexture(graph_width, graph_height, 0, RenderTextureFormat.ARGBFloat, RenderTextureReadWrite.Linear);
        renderTexture.filterMode = FilterMode.Point;
        uiCamera.targetTexture = renderTexture;
        rawImg.texture = renderTexture;
        return true;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
	{
        // The camera is detached first, then the texture goes to UIChart.ReleaseCreatedTexture
        // together with the image that displays it.
        RenderTexture renderTexture = uiCamera.targetTexture;
        uiCamera.targetTexture = null;
        UIChart.ReleaseCreatedTexture(rawImg, ref renderTexture);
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
        // Binds the serialized tex; SetTexture returns early when tex or mat is null.
        this.SetTexture(this.tex);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
	{
        // Nulling the field after releasing lets SetData's null-conditional Release skip it the
        // next time.
        dataBuffer?.Release();
        dataBuffer = null;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
	{
        Vector2 mp   = VFInput.localUIMousePosition;
        Vector3 lda  = graphRect.anchoredPosition3D;
        // bd is a quarter of this component's height and serves as the half-width of the hover
        // band around the graph anchor.
        float   bd   = GetComponent<RectTransform>().rect.height * 0.25f;
        bool    high = Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl);
        // Zoom only runs when the mouse is outside the box lda.x±bd by lda.y−bd..lda.y; with lda
        // (0,0) and bd 50, (20,−20) is inside and (60,−20) is outside.
        if (mp.x > lda.x + bd || mp.x < lda.x - bd || mp.y > lda.y || mp.y < lda.y - bd) {
            if (high) {
                // It also needs Ctrl held, a non-zero wheel, and an x offset from lda.x between
                // −10 and graph_width.
                if (VFInput.scrollWheel != 0 && (mp.x - lda.x > -10) && (mp.x - lda.x < graph_width)) {
                    if (VFInput.scrollWheel < 0) {
                        bar_width   += 1;
                        bar_spacing += 1;
                    } else if (VFInput.scrollWheel > 0) {
                        bar_width   -= 1;
                        bar_spacing -= 1;
                    }
                    // Each value is clamped to at least 1 before it reaches the material, so the
                    // pitch never drops below 2.
                    if (bar_width <= 0) {
                        bar_width = 1;
                    }
                    if (mat != null) {
                        mat.SetInt("_bar_width", bar_width);
                    }
                    if (bar_spacing <= 0) {
                        bar_spacing = 1;
                    }
                    if (mat != null) {
                        mat.SetInt("_bar_spacing", bar_spacing);
                    }
                }
            }
        }
        
        if (sumText != null)
            sumText.text = "Total: " + sumVal;

        if (titleText != null)
            titleText.text = this.name;

        // This branch reads dataArr and mat, so SetData must have run first.
        if (interactable) {
            int   index = 0;
            float xmax  = 0;
            // Left of the band gives index 0 and a negative distance; right of it gives index
            // Length, which the clamp below turns into the last bar.
            if (mp.x < lda.x - bd) {
                index = 0;
                xmax  = -(lda.x - bd - mp.x);
            } else if (mp.x > lda.x + bd) {
                index = dataArr.Length;
                xmax  = mp.x - (lda.x + bd);
            } else {
                // With lda.x 0, bd 50, mouse x −20 and pitch 5: (−20+50)/5 gives index 6.
                index = (int)((mp.x - (lda.x - bd)) / unit_width);
            }
            
            if (index >= dataArr.Length)
                index = dataArr.Length - 1;

            if (index < 0)
                index = 0;
            
            mat.SetInt("_hover", index); // where the mouse is
            mat.SetInt("_xmax", (int)xmax); // how far outside the graph part it is

            if (xHoverText != null)
                xHoverText.text = (index * unit_width / 10f) + xUnitString;

            if (yHoverText != null)
                yHoverText.text = dataArr[index] + yUnitString;

        }
        else {
            // When not interactable, -1 goes to both hover properties and the readouts are blanked
            // every frame.
            mat.SetInt("_hover", -1);
            mat.SetInt("_xmax", -1);
            if (xHoverText != null)
                xHoverText.text = "";

            if (yHoverText != null)
                yHoverText.text = "";
        }
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnLateUpdate()
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetHistogram(Texture2D texture, string xUnit = null, string yUnit = null)
	{
		// A null texture leaves the current data as it was.
		if (texture == null)
		{
			return;
		}
		// There is one value per column; GetPixels starts at the bottom row, and the loop stops at
		// width, so only the bottom row's green channel is read.
		float[] array = new float[texture.width];
		Color[] pixels = texture.GetPixels();
		for (int i = 0; i < pixels.Length && i < array.Length; i++)
		{
			array[i] = pixels[i].g;
		}
		// xMax is column count over 10 (256 columns give 25.6), and yMax 1 keeps the values as
		// they are; the labels built inside SetData use the unit strings from before this call.
		this.SetData(array, 1f * ((float)array.Length / 10.0f), 1f);
		if (xUnit != null)
		{
			this.xUnitString = xUnit;
		}
		if (yUnit != null)
		{
			this.yUnitString = yUnit;
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetData(float[] data, float xMax, float yMax)
	{
		this.dataArr = data;
		this.xMaxText.text = xMax.ToString("0.0") + this.xUnitString;
		this.yMaxText.text = yMax.ToString("0.0") + this.yUnitString;
		this.normalizedDataArr = new float[data.Length];
		for (int i = 0; i < this.dataArr.Length; i++)
		{
			// A yMax of 0 makes every entry an infinity or NaN under float division.
			this.normalizedDataArr[i] = this.dataArr[i] / yMax;
		}
		// A ComputeBuffer's size is fixed, so the old one is released and a new one is sized to
		// this data.
		this.dataBuffer?.Release();
		this.dataBuffer = new ComputeBuffer(normalizedDataArr.Length, sizeof(float), ComputeBufferType.Structured, ComputeBufferMode.SubUpdates);
		this.dataBuffer.SetData(this.normalizedDataArr);
		this.mat.SetBuffer("_data", this.dataBuffer);
		this.mat.SetInt("_size", this.normalizedDataArr.Length);
		this.sumVal = 0f;
		// The total uses the raw values, not the normalized ones.
		for (int j = 0; j < this.dataArr.Length; j++)
		{
			this.sumVal += this.dataArr[j];
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetTexture(Texture2D tex)
	{
		// The guard tests the field this.tex, while the argument is what gets bound.
		if (this.tex == null || this.mat == null)
		{
			return;
		}
		this.mat.SetTexture("_MainTex", tex);
	}


	public UIHistogram uiSailHisto => this;

	/// <summary>
	/// Both methods below have empty bodies, so calling them has no effect.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshStaticMesh(Gradient gradient, float offset)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void RefreshHistogram(UIHistogram histogram, Gradient gradient, int count, float[] values, float max, float offset)
	{
	}
}
