/*
 * Drives the warp tunnel visuals. Start caches game objects and gives the tunnel, distortion, star
 * and nebula renderers their own material copies, which OnDestroy frees. Each Update builds a
 * target intensity from the warp-state curves, the astro detail and the departure progress. It
 * then eases the tunnel, distortion and star intensities toward that target, picks a star particle
 * size by warp state and tints the star material. It also publishes three global shader values:
 * the effect group's world-to-local matrix, the main star direction and the distortion aspect.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class VFWarpEffect : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		this.gameData = GameMain.data;
		this.player = GameMain.mainPlayer;
		this.actionSail = this.player.controller.actionSail;
		this.galaxy = GameMain.galaxy;
		this.univsim = GameMain.universeSimulator;
		this.tunnelMat = UnityEngine.Object.Instantiate<Material>(this.tunnelRenderer.sharedMaterial);
		this.distortMat = UnityEngine.Object.Instantiate<Material>(this.distortRenderer.sharedMaterial);
		this.astrosMat = UnityEngine.Object.Instantiate<Material>(this.astrosRenderer.sharedMaterial);
		this.nebulasMat = UnityEngine.Object.Instantiate<Material>(this.nebulasRenderer.sharedMaterial);
		this.tunnelRenderer.sharedMaterial = this.tunnelMat;
		this.distortRenderer.sharedMaterial = this.distortMat;
		this.astrosRenderer.sharedMaterial = this.astrosMat;
		this.nebulasRenderer.sharedMaterial = this.nebulasMat;
		this.astrosRenderer.minParticleSize = 2E-05f;
		this.nebulasRenderer.minParticleSize = 2E-05f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDestroy()
	{
		UnityEngine.Object.Destroy(this.tunnelMat);
		UnityEngine.Object.Destroy(this.distortMat);
		UnityEngine.Object.Destroy(this.astrosMat);
		UnityEngine.Object.Destroy(this.nebulasMat);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		float detail = Mathf.Pow(this.actionSail.astroDetail, 0.5f) * 1.5f;
		float warpState = (float)this.player.warpState;
		float boostState = (float)(this.player.warpBoostState + 4);
		float flash = this.actionSail.flashAlpha * (1f - this.player.sailBoostCharge) * 30f;
		float boostFlash = this.actionSail.flashAlpha * this.player.sailBoostCharge * 15f;
		// A departProgress of 0.5 or below gives 0, 1 or above gives 1, and 0.75 gives 0.5. The
		// intensity is multiplied by this value, so the tunnel stays dark until departure passes
		// halfway.
		float depart = Mathf.Clamp01(this.univsim.departProgress - 0.5f) * 2f;
		float intens = this.intensByState.Evaluate(warpState);
		float astroIntens = this.intensByState_astro.Evaluate(boostState);
		// The larger of the two curve values is used, then the astro detail is added.
		intens = Mathf.Max(intens, astroIntens);
		intens += detail;
		intens *= depart;
		Matrix4x4 worldToLocalMatrix = this.group.transform.worldToLocalMatrix;
		Shader.SetGlobalMatrix("vfx_WorldToLocalMatrix", worldToLocalMatrix);
		Quaternion rotation = this.univsim.absRotWarp;
		// In the menu demo the rotation comes from the quaternion stored at VFPreload.warpIdx,
		// which must lie inside warpRotations.
		if (DSPGame.IsMenuDemo)
		{
			Vector4 warpRotation = this.warpRotations[VFPreload.warpIdx];
			rotation = new Quaternion(warpRotation.x, warpRotation.y, warpRotation.z, warpRotation.w);
		}
		this.distortTrans.rotation = rotation;
		this.nebulasTrans.rotation = rotation;
		float tunnelLerp = 0.01f;
		float distortLerp = 0.01f;
		float astrosLerp = 0.01f;
		float tintScale = 100f;
		// Each frame keeps 99% of the old value and takes 1% of the target, so a step change is
		// about 63% complete after 100 frames.
		this.tunnelMul = this.tunnelMul * (1f - tunnelLerp) + (intens + flash + boostFlash) * tunnelLerp;
		this.distortMul = this.distortMul * (1f - distortLerp) + (intens + flash + boostFlash) * distortLerp;
		this.astrosMul = this.astrosMul * (1f - astrosLerp) + intens * astrosLerp;
		this.tunnelMat.SetFloat("_Intens", this.tunnelMul);
		this.distortMat.SetFloat("_Intens", this.distortMul);
		ParticleSystem.MainModule astrosMain = this.astrosParticles.main;
		ParticleSystem.MinMaxCurve startSize = astrosMain.startSize;
		// Warp state 4 gives size 500 and state 5 gives 50. Any other state uses (detail +
		// boostFlash) × 500, so with astroDetail 1 (detail 1.5) and no boost the size is 750.
		int state = (int)warpState;
		float astroSize;
		if (state != 4)
		{
			if (state != 5)
			{
				astroSize = (detail + boostFlash) * 500f;
			}
			else
			{
				astroSize = 50f;
			}
		}
		else
		{
			astroSize = 500f;
		}
		startSize.constantMin = astroSize * (1f + flash);
		startSize.constantMax = astroSize * (1f + flash);
		astrosMain.startSize = startSize;
		// astrosMul is eased a second time this frame, now toward the particle size, and the
		// material and the tint both use the result of the two steps.
		this.astrosMul = this.astrosMul * (1f - astrosLerp) + astroSize * astrosLerp;
		this.astrosMat.SetFloat("_Intens", this.astrosMul);
		// The tint grows with astrosMul, stays above zero because of the 0.1 offset, and fades out
		// as VFPreload.warpAstroAlpha reaches 1.
		Color color = GameMain.history.particle7Color * tintScale * (this.astrosMul + 0.1f) * (1f - VFPreload.warpAstroAlpha);
		this.astrosMat.SetColor("_TintColor", color);
		Vector4 mainStarDir = StarData.mainStarDir;
		// While warping, the direction bends from the stored main star direction toward the
		// negated, normalized PointLY result for gameData.starCursor, weighted by departure
		// squared.
		if (this.player.warping)
		{
			Vector4 to = (Vector4)(-(Vector3)this.galaxy.PointLY(this.gameData.gameDesc.galacticScale, this.gameData.starCursor).normalized);
			mainStarDir = Vector3.Lerp(StarData.mainStarDir, to, depart * depart);
			Shader.SetGlobalVector("vfx_MainStarDir", mainStarDir);
		}
		else
		{
			Shader.SetGlobalVector("vfx_MainStarDir", mainStarDir);
		}
		// The aspect is blended between the two constants by departure squared; departure 0.5
		// gives a weight of 0.25.
		float aspect = Mathf.Lerp(0.36861157f, 0.4f, depart * depart);
		Shader.SetGlobalFloat("vfx_warpDistortAspect", aspect);
	}

	public Player player;

	public PlayerMove_Sail actionSail;

	public GameData gameData;

	public GalaxyData galaxy;

	[HideInInspector]
	public UniverseSimulator univsim;

	[SerializeField]
	public GameObject group;

	[SerializeField]
	public Transform distortTrans;

	[SerializeField]
	public Transform nebulasTrans;

	[SerializeField]
	public MeshRenderer tunnelRenderer;

	[SerializeField]
	public MeshRenderer distortRenderer;

	[SerializeField]
	public ParticleSystem astrosParticles;

	[SerializeField]
	public ParticleSystem nebulasParticles;

	[SerializeField]
	public ParticleSystemRenderer astrosRenderer;

	[SerializeField]
	public ParticleSystemRenderer nebulasRenderer;

	[SerializeField]
	public AnimationCurve intensByState;

	[SerializeField]
	public AnimationCurve intensByState_astro;

	public Material tunnelMat;

	public Material distortMat;

	public Material astrosMat;

	public Material nebulasMat;

	public float tunnelMul;

	public float distortMul;

	public float astrosMul;

	public float nebulasMul;

	public Vector4[] warpRotations;
}
