/*
 * Drives the sail dust particles. Start caches game objects and gives each renderer its own
 * material copy, which OnDestroy frees. Each Update eases a tint colour toward the colour that
 * VFSailEffect.colors holds for the game's galaxyAlgo, with alpha scaled by a slow pulse and by
 * the astro detail. It also shimmers the two materials with different tint pulses, turns both dust
 * systems to the universe's no-warp rotation, and pulses the first system's start size, which the
 * sail flash enlarges.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class VFSailEffect : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		this.gameData = GameMain.data;
		this.player = GameMain.mainPlayer;
		this.actionSail = GameMain.mainPlayer.controller.actionSail;
		this.univsim = GameMain.universeSimulator;
		// Material copies keep the tint changes below from altering the shared asset.
		this.mat0 = UnityEngine.Object.Instantiate<Material>(this.renderer0.sharedMaterial);
		this.mat1 = UnityEngine.Object.Instantiate<Material>(this.renderer1.sharedMaterial);
		this.renderer0.sharedMaterial = this.mat0;
		this.renderer1.sharedMaterial = this.mat1;
		this.renderer0.minParticleSize = 2E-05f;
		this.renderer1.minParticleSize = 2E-05f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDestroy()
	{
		UnityEngine.Object.Destroy(this.mat0);
		UnityEngine.Object.Destroy(this.mat1);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		this.frame++;
		// galaxyAlgo must be a valid index into colors.
		Color baseColor = VFSailEffect.colors[this.gameData.gameDesc.galaxyAlgo];
		// The phase repeats every 60 frames. At frame 75 it is 15/60 = 0.25, so the alpha wave
		// peaks at 0.05 + 0.01 = 0.06.
		float phase = (float)(this.frame % 60) / 60f;
		float alphaWave = 0.05f + Mathf.Sin(phase * 6.2831855f) * 0.01f;
		float sizeWave = 0.02f + Mathf.Sin(phase * 4f * 6.2831855f) * 0.015f;
		float tint0 = 0.8f + Mathf.Sin(phase * 6f * 6.2831855f) * 0.2f;
		float tint1 = 0.8f + Mathf.Cos(phase * 4f * 6.2831855f) * 0.2f;
		float alphaScale = 100f;
		float detail = Mathf.Pow(this.actionSail.astroDetail, 0.5f) * 1.5f;
		// Flash is zero when flashAlpha is zero or sailBoostCharge is 1.
		float flash = this.actionSail.flashAlpha * (1f - this.player.sailBoostCharge) * 30f;
		Color targetColor = baseColor;
		targetColor.a *= alphaWave * detail * alphaScale;
		// Moving 1.5% of the way per frame spreads a sudden change of the target colour over many
		// frames.
		this.color = Color.Lerp(this.color, targetColor, 0.015f);
		this.mat0.SetColor("_TintColor", this.color * tint0);
		this.mat1.SetColor("_TintColor", this.color * tint1);
		this.dust0.transform.rotation = this.univsim.absRotNoWarp;
		this.dust1.transform.rotation = this.univsim.absRotNoWarp;
		ParticleSystem.MainModule main = this.dust0.main;
		ParticleSystem.MinMaxCurve minMaxCurve = main.startSize;
		// At phase 0 sizeWave is 0.02, so with no flash the start size is 500 × 0.02 = 10. A flash
		// of 1 doubles it to 20.
		minMaxCurve.constantMin = 500f * sizeWave * (1f + flash);
		minMaxCurve.constantMax = 500f * sizeWave * (1f + flash);
		main.startSize = minMaxCurve;
	}

	public Player player;

	public GameData gameData;

	public PlayerMove_Sail actionSail;

	[HideInInspector]
	public UniverseSimulator univsim;

	[SerializeField]
	public ParticleSystem dust0;

	[SerializeField]
	public ParticleSystem dust1;

	[SerializeField]
	public ParticleSystemRenderer renderer0;

	[SerializeField]
	public ParticleSystemRenderer renderer1;

	public Material mat0;

	public Material mat1;

	public Color color;

	public int frame;
}
