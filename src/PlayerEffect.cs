/*
 * Switches the player's visual effects each late frame from its movement state. Engine emission,
 * flame renderers, hand trails and the sail effect show while flying or sailing, but not while
 * warping in flight. The warp effect follows warping and the torch follows VFInput.SphereMode.
 * While the game runs, two shield-burst preparation effects are driven by a clock check and a
 * timer. The animator is fed and the wind zone scales with horizontal speed.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class PlayerEffect : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		// Emission starts off; LateUpdate turns it on when the state calls for it.
		ParticleSystem[] array = this.backEngineEffect;
		for (int i = 0; i < array.Length; i++)
		{
			ParticleSystem.EmissionModule emission = array[i].emission;
			emission.enabled = false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
		bool flag = this.player.movementState == EMovementState.Fly || this.player.movementState == EMovementState.Sail;
		bool flag2 = this.player.warping && this.player.movementState == EMovementState.Fly;
		ParticleSystem[] array = this.backEngineEffect;
		for (int i = 0; i < array.Length; i++)
		{
			ParticleSystem.EmissionModule emission = array[i].emission;
			emission.enabled = (flag && !flag2);
		}
		ParticleSystemRenderer[] array2 = this.backEngineFlameRenderer;
		for (int i = 0; i < array2.Length; i++)
		{
			// Flame renderers and hand trails also stay off while MiscSettings.received is set.
			array2[i].enabled = !MiscSettings.received && (flag && !flag2);
		}
		TrailRenderer[] array3 = this.handAtmosTrails;
		for (int i = 0; i < array3.Length; i++)
		{
			array3[i].enabled = !MiscSettings.received && (flag && !flag2);
		}
		this.sailEffect.enabled = (flag && !flag2);
		// The warp effect is written only when it differs from the warping flag.
		if (this.player.warping != this.warpEffect.enabled)
		{
			this.warpEffect.enabled = this.player.warping;
		}
		this.torchEffect.gameObject.SetActive(VFInput.SphereMode > 0);
		if (GameMain.instance != null && GameMain.instance.running)
		{
			long serverNetBirthTime = GameMain.data.gameDesc.clusterGameConfig.serverNetBirthTime;
			DateTime now = DateTime.Now;
			// A nonzero serverNetBirthTime plus 500 gives the threshold, and zero falls back to a
			// fixed value. The local clock in milliseconds must reach the threshold for the
			// effects to be active.
			long num = (0L != serverNetBirthTime) ? (serverNetBirthTime + 500L) : (1670000000000L);
			bool active = now.Ticks / TimeSpan.TicksPerMillisecond >= num;
			this.shieldBurstPrepareEffect1.SetActive(active);
			// Both animation times come from the timer before this frame advances it. At 0 the
			// first is 0.3 with alpha clamped to 1; at 1 it is 7.3 with alpha 0. Alpha fades as
			// the time goes from 1 to 3.
			float num2 = this.shieldBurstPrepareTime * 7f + 0.3f;
			float num3 = this.shieldBurstPrepareTime * 2.6f + 0.3f;
			// The timer grows by unscaled frame time up to 1 and drops to 0 when inactive; the
			// second effect shows only once it passes 0.43.
			this.shieldBurstPrepareTime = active ? Mathf.Clamp01(this.shieldBurstPrepareTime + Time.unscaledDeltaTime) : 0f;
			this.shieldBurstPrepareEffectMat1.SetFloat("_AnimTime", num2);
			this.shieldBurstPrepareEffectMat1.SetFloat("_GlobalAlpha", Mathf.Clamp01((3f - num2) * 0.5f));
			this.shieldBurstPrepareEffectMat2.SetFloat("_AnimTime", num3);
			this.shieldBurstPrepareEffectMat2.SetFloat("_GlobalAlpha", Mathf.Clamp01((3f - num3) * 0.5f));
			this.shieldBurstPrepareEffect2.SetActive(active && this.shieldBurstPrepareTime > 0.43f);
		}
		this.animator.SetAnimationParams(ref this.player.animationData);
		this.horzVel = this.player.controller.horzVelocity;
		this.horzSpeed = this.horzVel.magnitude;
		this.vertSpeed = this.player.controller.vertVelocity.magnitude;
		// Wind grows with horizontal speed: at a speed of 50 the wind magnitude is scaled by 0.33
		// + 0.2 = 0.53.
		this.windZone.windMain = this.player.windCtxMemo.windMagnitude * (0.33f + this.horzSpeed * 0.004f);
		VFInput.shoveSTime = -1f;
	}

	public Player player;

	[SerializeField]
	public PlayerAnimator animator;

	[SerializeField]
	public ParticleSystem[] backEngineEffect;

	[SerializeField]
	public ParticleSystemRenderer[] backEngineFlameRenderer;

	[SerializeField]
	public TrailRenderer[] handAtmosTrails;

	[SerializeField]
	public VFSailEffect sailEffect;

	[SerializeField]
	public VFWarpEffect warpEffect;

	[SerializeField]
	public ParticleSystem torchEffect;

	[SerializeField]
	public GameObject shieldBurstPrepareEffect1;

	[SerializeField]
	public Material shieldBurstPrepareEffectMat1;

	[SerializeField]
	public GameObject shieldBurstPrepareEffect2;

	[SerializeField]
	public Material shieldBurstPrepareEffectMat2;

	[SerializeField]
	public WindZone windZone;

	public float shieldBurstPrepareTime;

	public Vector3 horzVel;

	public float horzSpeed;

	public float vertSpeed;
}
