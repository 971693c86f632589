/*
 * Creates the planet atmosphere blur texture, renderer and material on start and destroys the
 * texture and material on teardown. Each frame it watches the camera pose and switches the blur
 * renderer off once the camera stops moving.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;

public partial class PlanetAtmoBlur : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		// Any camera helper already on the camera is removed before the blur resources are made.
		PlanetAtmoBlur.PlanetAtmoBlurCameraHelper component = this.cam.GetComponent<PlanetAtmoBlur.PlanetAtmoBlurCameraHelper>();
		if (component != null)
		{
			UnityEngine.Object.Destroy(component);
		}
		this.planetAtmoBlurRTex = UIRoot.CreatePlanetAtmoBlurRenderTexture(out this.blurRenderer, out this.blurMat);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDestroy()
	{
		UnityEngine.Object.Destroy(this.blurMat);
		UnityEngine.Object.Destroy(this.planetAtmoBlurRTex);
		if (this.blurRenderer != null)
		{
			UnityEngine.Object.Destroy(this.blurRenderer.gameObject);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		if (this.updatedCameraPos != this.cam.transform.position || this.updatedCameraRot != this.cam.transform.rotation)
		{
			this.updatedCameraPos = this.cam.transform.position;
			this.updatedCameraRot = this.cam.transform.rotation;
			this.disableCountdown = 2;
			this.blurRenderer.enabled = true;
		}
		// A move sets the countdown to 2, and this same call drops it to 1. The first frame with
		// the camera still reaches 0 and disables the renderer, and later frames leave the
		// countdown at 0.
		if (this.disableCountdown > 0 && --this.disableCountdown == 0)
		{
			this.blurRenderer.enabled = false;
		}
	}

	public Camera cam;

	public RenderTexture planetAtmoBlurRTex;

	public Renderer blurRenderer;

	public Material blurMat;

	public Vector3 updatedCameraPos;

	public Quaternion updatedCameraRot;

	public int disableCountdown;

	// The helper on the camera that an earlier blur left; a new blur removes it.
	public class PlanetAtmoBlurCameraHelper : MonoBehaviour
	{
	}
}
