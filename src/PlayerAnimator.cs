/*
 * Drives the player model's Animation component from the player's movement. It holds the skeleton
 * and skill bones, inspector-set clip names with AnimationState slots of the same names, tuning
 * curves, and per-frame blend values. SetAnimationParams copies the player's movement state,
 * measures horizontal speed from the controller, and turns it into a run weight. It then writes
 * stride phase, foot-fall count and foot offsets into the PlayerAnimationData the caller passes by
 * reference. Stride phase lives in that struct, not here, so the caller must pass the same data
 * every frame for the stride to advance.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class PlayerAnimator : MonoBehaviour
	{
		
		public Player player;

		
		public Rigidbody rigid;

		
		public Animation anim;

		
		public Transform bipBone;

		
		public Transform motorBone;

		
		public Transform cameraBone;

		
		public Transform skillTargetBone;

		
		public Transform skillLeftTurretBone;

		
		public Transform skillRightTurretBone;

		
		public Transform skillLeftTurretYawBone;

		
		public Transform skillRightTurretYawBone;

		
		public Transform skillLeftTurretPitchBone;

		
		public Transform skillRightTurretPitchBone;

		
		public Transform skillBombingBone;

		
		public Transform skillTargetCapsuleA;

		
		public Transform skillTargetCapsuleB;

		
		public Transform skillShieldBurstBone;

		
		/// <summary>
		/// Header only draws a label above the fields that follow in the inspector; it changes no
		/// values.
		/// </summary>
		[Header("动画参数配置")]
		public AnimationCurve normalizedRunSpeedCurve;

		
		public AnimationCurve runSlowWeightCurve;

		
		public float zeroRunNormalizedTime;

		
		public float jumpRunNormalizedTime;

		
		public float minTurningAngle;

		
		public float maxTurningAngle;

		
		public string[] idle_names;

		
		public string run_slow_name;

		
		public string run_fast_name;

		
		public string jump_0_name;

		
		public string jump_l_name;

		
		public string jump_r_name;

		
		public string drift_0_name;

		
		public string drift_f_name;

		
		public string drift_l_name;

		
		public string drift_r_name;

		
		public string fly_0_name;

		
		public string fly_f_name;

		
		public string fly_l_name;

		
		public string fly_r_name;

		
		public string[] sail_names;

		
		public string[] mining_names;

		
		/// <summary>
		/// NonSerialized keeps Unity from saving these states with the scene or prefab, so each
		/// stays null until code assigns it at run time; the controller and move-action references
		/// below behave the same way.
		/// </summary>
		[NonSerialized]
		public AnimationState[] idles;

		
		[NonSerialized]
		public AnimationState run_slow;

		
		[NonSerialized]
		public AnimationState run_fast;

		
		[NonSerialized]
		public AnimationState jump_0;

		
		[NonSerialized]
		public AnimationState jump_l;

		
		[NonSerialized]
		public AnimationState jump_r;

		
		[NonSerialized]
		public AnimationState drift_0;

		
		[NonSerialized]
		public AnimationState drift_f;

		
		[NonSerialized]
		public AnimationState drift_l;

		
		[NonSerialized]
		public AnimationState drift_r;

		
		[NonSerialized]
		public AnimationState fly_0;

		
		[NonSerialized]
		public AnimationState fly_f;

		
		[NonSerialized]
		public AnimationState fly_l;

		
		[NonSerialized]
		public AnimationState fly_r;

		
		[NonSerialized]
		public AnimationState[] sails;

		
		[NonSerialized]
		public AnimationState[] minings;

		
		public float jumpAnimLength;

		
		public float jumpTakeoffExpectSpeed;

		
		public float jumpLandExpectSpeed;

		
		public float jumpTakeoffNT;

		
		public float jumpMaxNT;

		
		public float jumpLandNT;

		
		public float jumpLRDetermine;

		
		public float cameraShakeCoef;

		public AnimationCurve cameraShakePosDistCurve;

		public AnimationCurve cameraShakeRotDistCurve;

		/// <summary>
		/// Static, so a single value is shared by every PlayerAnimator and by any code that reads
		/// it, rather than one per player.
		/// </summary>
		public static float cameraShake;

		[NonSerialized]
		public PlayerController controller;

		[NonSerialized]
		public PlayerMove_Walk actionWalk;

		[NonSerialized]
		public PlayerMove_Drift actionDrift;

		[NonSerialized]
		public PlayerMove_Fly actionFly;

		[NonSerialized]
		public PlayerMove_Sail actionSail;

		[Header("实时数据")]
		public float runWeight;

		public float driftWeight;

		public float flyWeight;

		public float sailWeight;

		public float jumpWeight;

		public float jumpNormalizedTime;

		public int idleAnimIndex;

		public int sailAnimIndex;

		public float[] sailAnimWeights;

		public float miningWeight;

		public int miningAnimIndex;

		[Header("调试数据")]
		public EMovementState movementState;

		/// <summary>
		/// Range only limits the inspector slider; code that writes these four fields is not
		/// clamped by it.
		/// </summary>
		[Range(0f, 1f)]
		public float zeroWeight;

		[Range(0f, 1f)]
		public float forwardWeight;

		[Range(0f, 1f)]
		public float leftWeight;

		[Range(0f, 1f)]
		public float rightWeight;

		public float idleTime;

		public int idleSeconds;

		public int lastIdleAnimSecond;

		/// <summary>
		/// Controller speed with its vertical velocity taken out, refreshed on each
		/// SetAnimationParams call.
		/// </summary>
		public float horzSpeed;

		public float turning;

		public bool isGrounded;

		public float jumpedTime;

		public float groundedTime;

		public float jumpingRise;

		public float jumpingDrop;

		public float jumpingMaxHeight;

		public float fallingCounter;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AnimationState SetAnimationState(string _name, int _layer, float _speed = 1f, float _weight = 0f)
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AnimationState[] SetAnimationStates(string[] _names, int _layer, float _speed = 1f, float _weight = 0f)
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Init()
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Start()
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Refresh()
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnDestroy()
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Update()
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LateUpdate()
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GamePauseLogic()
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PauseAllAnimations()
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DetermineIdleAnims(float dt)
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DetermineSailAnims(float dt)
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CalculateMovementStateWeights(float dt)
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CalculateDirectionWeights(float dt)
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CalculateJumpWeights(float dt)
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CalculateSkillWeights(float dt)
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AnimateIdleState(float dt)
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AnimateRunState(float dt)
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AnimateDriftState(float dt)
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AnimateFlyState(float dt)
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AnimateSailState(float dt)
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AnimateJumpState(float dt)
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AnimateSkills(float dt)
		{
			throw null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AnimateMiningState(float dt)
		{
			throw null;
		}
	
		// The animation's parameters from the player's movement this frame: while it walks, the run blends in with
		// its speed over the ground (1 at the mecha's walk speed) and the stride goes on (a stride of
		// kStrideLength metres; a foot falls each half stride, counted in footFallTriggered); the feet swing
		// back and forth with the stride. Standing, flying or sailing, nothing runs.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetAnimationParams(ref PlayerAnimationData data)
		{
			this.movementState = this.player.movementState;
			Vector3 velocity = this.player.controller.velocity;
			// Subtracting vertVelocity leaves only the horizontal part, so rising or falling does
			// not speed up the run; velocity (3,4,0) with vertVelocity (0,4,0) gives 3.
			this.horzSpeed = (velocity - this.player.controller.vertVelocity).magnitude;
			// Max(walkSpeed, 0.01) stops a zero or negative walk speed from dividing by zero or
			// flipping the sign. With walkSpeed 5, a horzSpeed of 2.5 gives 0.5 and a horzSpeed of
			// 8 clamps to 1.
			this.runWeight = (this.movementState == EMovementState.Walk) ? Mathf.Clamp01(this.horzSpeed / Mathf.Max(this.player.mecha.walkSpeed, 0.01f)) : 0f;
			data.runBlend = this.runWeight;
			// Phase advances only while running, so stopping freezes the stride where it was and
			// the next walk resumes from that point. At dt 0.02 and speed 2.5 it adds 0.02*2.5/2 =
			// 0.025.
			if (data.runBlend > 0f)
			{
				data.stridePhase += Time.deltaTime * this.horzSpeed / PlayerAnimator.kStrideLength;
			}
			// stridePhase is never wrapped, so this is a running count of half strides since the
			// struct began; phase 1.3 gives 2. A new foot fall shows up as this value rising by
			// one.
			data.footFallTriggered = (int)(data.stridePhase * 2f);
			// 6.2831855 is 2π, so one whole unit of phase is one swing cycle. With runBlend 0 the
			// swing is 0 and both feet rest at z 0; phase 0.25 with runBlend 0.5 gives
			// sin(π/2)*0.5*0.5 = 0.25.
			float swing = Mathf.Sin(data.stridePhase * 6.2831855f) * 0.5f * data.runBlend;
			// The feet sit 0.3 to either side and swing in opposite directions along z: with a
			// swing of 0.25 the left foot is at z 0.25 and the right at -0.25.
			data.leftFootPosition = new Vector3(-0.3f, 0f, swing);
			data.rightFootPosition = new Vector3(0.3f, 0f, -swing);
		}

		/// <summary>
		/// A const is baked into the code that reads it when that code is built. Halving it would
		/// double how fast phase and foot falls advance at the same speed.
		/// </summary>
		public const float kStrideLength = 2f;
}
