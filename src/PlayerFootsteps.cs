/*
 * Turns the player's animation into footstep sounds and sets the two foot dummies on the ground
 * each late frame. A sound plays when the footfall counter changes while running or sailing on a
 * loaded local planet, and the sound event is picked from the planet's footstep value. The feet
 * are placed from an aligned ground height, or from values stored while the planet system is
 * stopped. Other helpers emit step particles by step type and surface value, and test whether the
 * player is near enemy bases, NPCs or ruins.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class PlayerFootsteps : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		if (this.player == null)
		{
			Debug.LogError("in player-footsteps: no player by target");
		}
		// Both dummies are scaled by the configured footstep effect scale.
		this.lFootDummy.transform.localScale = Vector3.one * GameConfig.gameConfigData.footStepsFx.fxScale;
		this.rFootDummy.transform.localScale = Vector3.one * GameConfig.gameConfigData.footStepsFx.fxScale;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
		PlayerAnimationData animationData = this.player.animationData;
		// A changed footFallTriggered value marks a new footfall. The value is stored whether or
		// not a sound played, so one footfall never sounds twice.
		if (this.lastTriggeredFoot != animationData.footFallTriggered)
		{
			if ((animationData.runBlend > 0.05f || this.player.movementState == EMovementState.Sail) && GameMain.localPlanet != null && GameMain.localPlanet.runtimeLODLevel < EPlanetRuntimeLODLevel.BaseMap)
			{
				bool water = false;
				float num = GameConfig.gameConfigData.footStepsSound.baseVolume;
				// Taking the max with 0.3 doesn't change the test: the run scale applies only when
				// runBlend exceeds 0.75. For example, 0.8 applies it and 0.5 doesn't.
				if (Mathf.Max(animationData.runBlend, 0.3f) > 0.75f)
				{
					num *= GameConfig.gameConfigData.footStepsSound.runVolumeScale;
				}
				this.PlayFootstepSound(num, (float)GameMain.localPlanet.data.footstep, water);
			}
			this.lastTriggeredFoot = animationData.footFallTriggered;
		}
		// While the planet system is stopped, both feet use the stored position, the stored ground
		// normal and the last valid actor offset, so they land on the same spot.
		if (this.player.planetSystemStopped)
		{
			VectorLF3 uPositionWhilePlanetSystemStopped = this.player._uPositionWhilePlanetSystemStopped;
			VectorLF3 lastValidGroundNormalWhilePlanetSystemStopped = this.player._lastValidGroundNormalWhilePlanetSystemStopped;
			this.lFootDummy.transform.position = this.player.position + uPositionWhilePlanetSystemStopped.normalized * VFCommon.AlignGround(this.player.uPosition, this.player.animationData.position + this.player.transform.localPosition, 0.0, null).magnitude + base.transform.rotation * this.player._lastValidActorPosition.vector3;
			this.lFootDummy.transform.rotation = this.player.rotation * VFCommon.AlignGroundNoFall(this.player.position, uPositionWhilePlanetSystemStopped, 0.0, lastValidGroundNormalWhilePlanetSystemStopped);
			this.rFootDummy.transform.position = this.player.position + uPositionWhilePlanetSystemStopped.normalized * VFCommon.AlignGround(this.player.uPosition, this.player.animationData.position + this.player.transform.localPosition, 0.0, null).magnitude + base.transform.rotation * this.player._lastValidActorPosition.vector3;
			this.rFootDummy.transform.rotation = this.player.rotation * VFCommon.AlignGroundNoFall(this.player.position, uPositionWhilePlanetSystemStopped, 0.0, lastValidGroundNormalWhilePlanetSystemStopped);
			return;
		}
		VectorLF3 uPosition = this.player.uPosition;
		bool positionChanged;
		// Aligns the animated position to the ground. Each foot goes out from the player along its
		// universe direction by that height, plus its own animated offset turned by this
		// transform.
		VectorLF3 vectorLF = VFCommon.AlignGround(this.player.uPosition, this.player.animationData.position + this.player.transform.localPosition, 0.0, out positionChanged);
		VectorLF3 normalized = vectorLF.normalized;
		this.lFootDummy.transform.position = this.player.position + uPosition.normalized * vectorLF.magnitude + base.transform.rotation * this.player.animationData.leftFootPosition;
		this.lFootDummy.transform.rotation = this.player.rotation * VFCommon.AlignGroundNoFall(this.player.position, uPosition, 0.0, normalized);
		this.rFootDummy.transform.position = this.player.position + uPosition.normalized * vectorLF.magnitude + base.transform.rotation * this.player.animationData.rightFootPosition;
		this.rFootDummy.transform.rotation = this.player.rotation * VFCommon.AlignGroundNoFall(this.player.position, uPosition, 0.0, normalized);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PlayFootstepSound(float vol, float biomo, bool water)
	{
		// Spreads the clamped surface value over the events. With four events, 0.5 picks index 1
		// (1.5 truncated) and 1 picks index 3.
		string text = this.solidSoundEvents[(int)(Mathf.Clamp01(biomo) * (float)(this.solidSoundEvents.Length - 1))];
		// Pitch is basePitch raised to 4 or to 2, depending on AudioSource.oldStyleAudioRolloff.
		VFAudio.Create(text, this.player.transform, default(VectorLF3), false)._Volume(vol, 1E-05f)._Pitch(Mathf.Pow(GameConfig.gameConfigData.footStepsSound.basePitch, AudioSource.oldStyleAudioRolloff ? 4f : 2f), 1.59f, biomo);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PlayFootstepEffect(bool lr, float biomo, bool water)
	{
		// Water steps emit nothing.
		if (!water)
		{
			int solidStepType = this.player.mecha.GetSolidStepType(lr);
			// Step type 0 uses the plain foot effect of that side; higher types index the smoke
			// arrays at type - 1.
			if (solidStepType == 0)
			{
				if (lr)
				{
					this.lFootEffect.Emit(1);
					return;
				}
				this.rFootEffect.Emit(1);
				return;
			}
			else
			{
				// Below 0.333, that side's smokes emit a random count from 1 to type + 1, since
				// Random.Range's int upper bound is exclusive; type 2 gives 1 to 3. Above 0.667
				// the large smokes emit one, otherwise the small ones do, from the same array for
				// either foot.
				if (biomo < 0.333f)
				{
					if (lr)
					{
						this.lSmokes[solidStepType - 1].Emit(UnityEngine.Random.Range(1, 2 + solidStepType));
						return;
					}
					this.rSmokes[solidStepType - 1].Emit(UnityEngine.Random.Range(1, 2 + solidStepType));
					return;
				}
				else if (biomo > 0.667f)
				{
					if (lr)
					{
						this.largeSmokes[solidStepType - 1].Emit(1);
						return;
					}
					this.largeSmokes[solidStepType - 1].Emit(1);
					return;
				}
				else
				{
					if (lr)
					{
						this.smallSmokes[solidStepType - 1].Emit(1);
						return;
					}
					this.smallSmokes[solidStepType - 1].Emit(1);
					return;
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool CheckPlayerInReform()
	{
		return this.player.inhibitorJumpField > 0f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool CheckPlayerInBase()
	{
		// The nearby-target checks run only when the player's skill target has a valid type.
		if (this.player.skillTarget.hasValidType)
		{
			TargetStruct targetStruct;
			// When an enemy is closer than 40, an enemy of type 312 found within 30 counts if its
			// squared distance is under 625 (25 units). Its offset must also point the same way as
			// the vector from the planet's position to this transform.
			if (GameMain.mainPlayer.skillTarget.enemyDistance < 40f)
			{
				this.player.skillSystem.TargetFindForType(SkillTargetType.Enemy, 30f, 1, 312, out targetStruct);
				if (targetStruct.hasValidType && targetStruct.idType == 312 && targetStruct.id > 0)
				{
					VectorLF3 vectorLF = (VectorLF3)(targetStruct.pos - base.transform.position);
					float num = (float)VectorLF3.Dot(vectorLF, vectorLF);
					VectorLF3 vectorLF2 = (VectorLF3)base.transform.position - this.player.planetData.uPosition;
					if (VectorLF3.Dot(ref vectorLF, ref vectorLF2) > 0.0 && num < 625f)
					{
						return true;
					}
				}
			}
			// An NPC of type 315 counts by the same test, within 200 units (squared distance
			// 40000).
			this.player.skillSystem.TargetFindForType(SkillTargetType.NPC, 200f, 1, 315, out targetStruct);
			if (targetStruct.hasValidType && targetStruct.idType == 315 && targetStruct.id > 0)
			{
				VectorLF3 vectorLF = (VectorLF3)(targetStruct.pos - base.transform.position);
				float num = (float)VectorLF3.Dot(vectorLF, vectorLF);
				VectorLF3 vectorLF2 = (VectorLF3)base.transform.position - this.player.planetData.uPosition;
				if (VectorLF3.Dot(ref vectorLF, ref vectorLF2) > 0.0 && num < 40000f)
				{
					return true;
				}
			}
		}
		// Whatever the targets, any infected ground core among the enemies from
		// GetCombatCoreEnemiesByClass(33, 60) also counts. Without planet data this check is
		// skipped.
		EnemyData[] array = null;
		if (this.player.planetData != null)
		{
			array = this.player.planetData.GetCombatCoreEnemiesByClass(33, 60);
		}
		if (array != null && array.Length != 0)
		{
			foreach (EnemyData enemyData in array)
			{
				if (enemyData.dfGndCoreComponent != null && enemyData.dfGndCoreComponent.isInfected)
				{
					return true;
				}
			}
		}
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool CheckPlayerInBaseRuin()
	{
		TargetStruct targetStruct;
		// Counts a field target of type 1033 found within 200 that has a positive id.
		this.player.skillSystem.TargetFindForType(SkillTargetType.Field, 200f, 1, 1033, out targetStruct);
		return targetStruct.hasValidType && targetStruct.idType == 1033 && targetStruct.id > 0;
	}

	public Player player;

	public PlayerAnimator animator;

	public Transform lFootDummy;

	public Transform rFootDummy;

	public ParticleSystem lFootEffect;

	public ParticleSystem rFootEffect;

	public ParticleSystem[] lSmokes;

	public ParticleSystem[] rSmokes;

	public ParticleSystem[] lWaters;

	public ParticleSystem[] rWaters;

	public ParticleSystem[] smallSmokes;

	public ParticleSystem[] largeSmokes;

	public string[] solidSoundEvents;

	public string waterSoundEvents;

	public int lastTriggeredFoot;
}
