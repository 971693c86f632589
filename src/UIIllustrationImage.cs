/*
 * Shows a camera's view of a 3D illustration in a RawImage and passes pointer input on to a
 * UIIllustrationObject subject. The render texture is created on open, rebuilt when the configured
 * size differs from it, and destroyed on close and destroy. Render borrows renderState's camera
 * for one frame: pre-render hook, target set, render, target cleared, post-render hook.
 * GetMouseRay maps the UI mouse position to the image's viewport and a ray from that camera, and
 * each pointer handler forwards the results to the subject.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Runtime.CompilerServices;

public class UIIllustrationImage : ManualBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
	public RawImage image;

	public UIIllustrationObject subject;

	/// <summary>
	/// The size, depth bits, format and MSAA sample count used by RecreateRenderTexture; a width or
	/// height change takes effect on the next update.
	/// </summary>
	public int renderTextureWidth = 512;
	public int renderTextureHeight = 512;
	public int renderTextureDepth = 24;
	public RenderTextureFormat renderTextureFormat = RenderTextureFormat.ARGBHalf;
	public int renderTextureMSAA = 2;

	public IllustrationRenderState renderState;

	/// <summary>
	/// When set, every update renders; otherwise Render has to be called from outside.
	/// </summary>
	public bool autoRender;

	private RenderTexture _rtex;

	public RenderTexture rtex
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this._rtex;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this._rtex = value;
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecreateRenderTexture()
	{
		this.ReleaseRenderTexture();
		this.rtex = new RenderTexture(this.renderTextureWidth, this.renderTextureHeight, this.renderTextureDepth, this.renderTextureFormat, RenderTextureReadWrite.Linear);
		this.rtex.antiAliasing = this.renderTextureMSAA;
		this.rtex.useMipMap = false;
        // This flag keeps Resources.UnloadUnusedAssets from unloading the texture.
        rtex.hideFlags = HideFlags.DontUnloadUnusedAsset;
		this.rtex.filterMode = FilterMode.Bilinear;
		this.image.texture = this.rtex;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ReleaseRenderTexture()
	{
		// A destroyed Unity object tests false, so the field can keep its dead reference and this
		// remains harmless on repeat.
		if (this.rtex)
		{
			UnityEngine.Object.DestroyImmediate(this.rtex);
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
	{
        this.ReleaseRenderTexture();  
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
	{
		return true;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
	{
		this.RecreateRenderTexture();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
	{
		this.ReleaseRenderTexture();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
	{
		if (this.autoRender)
		{
			// Rendering happens before the size check, so after a resize the new texture stays
			// empty until the next Render.
			this.Render();
		}
		// rtex is read here without a null test, so updates assume _OnOpen has created it.
		if (this.renderTextureWidth != this.rtex.width || this.renderTextureHeight != this.rtex.height)
		{
			this.RecreateRenderTexture();
		}
		// Hover is forwarded every frame whenever a subject and renderState exist, whether or not
		// the pointer is over the image.
		if (this.subject)
		{
			Ray ray;
            Vector2 pxpos;
            Vector2 vppos;
            if (this.GetMouseRay(out pxpos, out vppos, out ray))
			{
                this.subject.OnPointerHover(pxpos, vppos, ray);
			}
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnLateUpdate()
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Render()
	{
		if (this.renderState == null)
		{
			return;
		}
        this.renderState.OnPreRender();
		this.renderState.targetCamera.targetTexture = this.rtex;
		this.renderState.targetCamera.Render();
        // The target is cleared after rendering so the shared camera is not left drawing into this
        // texture.
        this.renderState.targetCamera.targetTexture = null;
        this.renderState.OnPostRender();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool GetMouseRay(out Ray ray)
	{
		if (this.renderState == null)
		{
			ray = default(Ray);
			return false;
		}
		Vector3 localUIWorldMousePos = VFInput.localUIWorldMousePos;
		Vector3 localPosition = this.image.transform.localPosition;
		Rect rect = this.image.gameObject.GetComponent<RectTransform>().rect;
		// For an image 200 wide at local x 0, mouse x 50 gives 50/200+0.5 = 0.75; the y value is
		// flipped, so mouse y 50 on a height of 200 gives 0.25.
		float viewportX = (localUIWorldMousePos.x - localPosition.x) / (rect.xMax - rect.xMin) + 0.5f;
		float viewportY = 1f - ((localUIWorldMousePos.y - localPosition.y) / (rect.yMax - rect.yMin) + 0.5f);
		ray = this.renderState.targetCamera.ViewportPointToRay(new Vector3(viewportX, viewportY, 0f));
		return true;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool GetMouseRay(out Vector2 pxpos, out Vector2 vppos, out Ray ray)
	{
		if (this.renderState == null)
		{
			ray = default(Ray);
            pxpos = default(Vector2);
            vppos = default(Vector2);
			return false;
		}
		Vector3 localUIWorldMousePos = VFInput.localUIWorldMousePos;
        // pxpos is the UI-world mouse position with z dropped, not a pixel inside the image.
        pxpos = localUIWorldMousePos;
		Vector3 localPosition          = this.image.transform.localPosition;
		Rect    rect                   = this.image.gameObject.GetComponent<RectTransform>().rect;
        float   viewportX              = (localUIWorldMousePos.x - localPosition.x) / (rect.xMax - rect.xMin) + 0.5f;
        float   viewportY              = 1f - ((localUIWorldMousePos.y - localPosition.y) / (rect.yMax - rect.yMin) + 0.5f);
        vppos.x = viewportX;
        vppos.y = viewportY;
		ray = this.renderState.targetCamera.ViewportPointToRay(new Vector3(viewportX, viewportY, 0f));
		return true;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerEnter(PointerEventData eventData)
	{
        if (this.subject)
		{
            Ray ray;
			// The flag is set before OnPointerEnter runs, and a hover call with the current
			// position follows it.
			this.subject.imageHovered = true;
            Vector2 pxpos;
            Vector2 vppos;
            this.subject.OnPointerEnter();
            if (this.GetMouseRay(out pxpos, out vppos, out ray))
			{
                this.subject.OnPointerHover(pxpos, vppos, ray);
			}
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerExit(PointerEventData eventData)
	{
        if (this.subject)
		{
			this.subject.imageHovered = false;
			this.subject.OnPointerExit();
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerDown(PointerEventData eventData)
	{
        if (this.subject)
		{
            Ray ray;
            Vector2 pxpos;
            Vector2 vppos;
            if (this.GetMouseRay(out pxpos, out vppos, out ray))
			{
                // The button cast gives Left 0, Right 1 and Middle 2; nothing is forwarded without
                // a renderState.
                this.subject.OnPointerDown((int)eventData.button, pxpos, vppos, ray);
			}
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerUp(PointerEventData eventData)
	{
        if (this.subject)
		{
            Ray ray;
            Vector2 pxpos;
            Vector2 vppos;
            if (this.GetMouseRay(out pxpos, out vppos, out ray))
			{
                this.subject.OnPointerUp((int)eventData.button, pxpos, vppos, ray);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerClick(PointerEventData eventData)
	{
        if (this.subject)
		{
            Ray ray;
            Vector2 pxpos;
            Vector2 vppos;
            if (this.GetMouseRay(out pxpos, out vppos, out ray))
			{
                this.subject.OnPointerClick((int)eventData.button, pxpos, vppos, ray);
			}
        }
	}
}
