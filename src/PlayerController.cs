/*
 * Runs the player's control each game tick. GameTick resets the current command state and
 * refreshes the position trackers. It then routes input to the inspect action and to every entry
 * of actions, and rebuilds gravity. Next it ticks every action, reports any movement-state change,
 * copies the current command state into its last-tick slots and applies gravity last. The
 * rigidbodySleep flag is state that several methods share: SleepRigidBody and ApplyGravity act on
 * it and clear it, and RigidbodySafer lowers the sleep threshold only while it is clear. Pausing,
 * camera-target locking and death work on the same rigidbody and transforms.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init()
	{
		// Falls back to Camera.main only when no camera was assigned.
		if (this.mainCamera == null)
		{
			this.mainCamera = Camera.main;
		}
		// Takes the rotation the main player's own controller computes. If the main player is
		// missing, has no controller or inhibits the spawn frame, the rotation is reset to
		// identity instead.
		if (GameMain.data != null && GameMain.data.mainPlayer != null && !GameMain.data.mainPlayer.inhibitSpawnFrame && GameMain.data.mainPlayer.controller)
		{
			base.transform.rotation = GameMain.data.mainPlayer.controller.GetCorrectTransRotation();
		}
		else
		{
			base.transform.localRotation = Quaternion.identity;
		}
		this.InitLandPlanetState();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetWhenGameDataReady()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InitLandPlanetState()
	{
		// First case: the player's planet is the local planet, the skill target isn't a planet
		// shadow and the planet is loaded below FarLod. The player counts as landed: both ids get
		// the planet id, warping stops and the scale returns to one.
		if (this.player.planetData.planet.index == Shortcut.localPlanet.index && !this.player.skillTargetLocal.isPlanetShadow && Shortcut.localPlanet.runtimeLODLevel < EPlanetRuntimeLODLevel.FarLod)
		{
			this.curLandPlanetId = this.player.planetData.planet.id;
			this.player.planetData.landed = true;
			this.lastLandPlanetId = this.player.planetData.planet.id;
			this.player.warping = false;
			this.player.transform.localScale = Vector3.one;
			return;
		}
		// Second case: the player's planet is the near planet and that planet has colliders. The
		// player is not landed, but lastLandPlanetId still remembers the planet.
		if (this.player.planetData.planet.index == Shortcut.nearPlanet.index && Shortcut.nearPlanet.physics.colliderCount > 0)
		{
			this.curLandPlanetId = 0;
			this.player.planetData.landed = false;
			this.lastLandPlanetId = this.player.planetData.planet.id;
			return;
		}
		// Otherwise nothing is landed or remembered, and on any planet type other than gas or
		// ocean the player is switched to flying.
		this.curLandPlanetId = 0;
		this.player.planetData.landed = false;
		this.lastLandPlanetId = 0;
		if (this.player.planetData.planet.type != EPlanetType.Gas && this.player.planetData.planet.type != EPlanetType.Ocean)
		{
			this.player.movementState = EMovementState.Fly;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetReady()
	{
		// Only lowers the sleep threshold, and does nothing while rigidbodySleep is set.
		this.RigidbodySafer();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Quaternion GetCorrectTransRotation()
	{
		// Builds the rotation from Shortcut.forward_ref37, the player's universe position, a world
		// up of (0, 1, 0) and this transform's position widened to doubles.
		return SpaceSector.OptimizedRotation2((Vector3)Shortcut.forward_ref37, this.player.uPosition, (Vector3)new VectorLF3(0.0, 1.0, 0.0), new VectorLF3((double)base.transform.position.x, (double)base.transform.position.y, (double)base.transform.position.z), this.player.uPosition);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Quaternion ResetTransRotation()
	{
		// Applies the rotation, then returns the value read back from the transform.
		base.transform.rotation = this.GetCorrectTransRotation();
		return base.transform.rotation;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		// Runs before the transforms are zeroed, and acts only if rigidbodySleep is set.
		this.SleepRigidBody();
		this.model.localEulerAngles = Vector3.zero;
		base.transform.localPosition = Vector3.zero;
		base.transform.localRotation = Quaternion.identity;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTick(long time)
	{
		// Clears this tick's command fields first, so every step below starts from the defaults
		// that SetCommandStateHeader writes.
		this.SetCommandStateHeader();
		this.UpdateTracker();
		this.HandleBaseInput();
		PlayerAction_Inspect playerAction_Inspect = this.actionInspect;
		// The inspect window and construction are both held back while text input is active or the
		// blueprint overfile panel is open; the two flags are worked out the same way.
		bool inhibitedInspectionWindow = VFInput.inputing;
		if (BlueprintOverfilePanelHandler.isActive)
		{
			inhibitedInspectionWindow = true;
		}
		bool inhibitedConstruction = VFInput.inputing;
		if (BlueprintOverfilePanelHandler.isActive)
		{
			inhibitedConstruction = true;
		}
		bool guideCardBlocked = CutSceneController.isRunning || this.isBlurTraveling || this.isFluxTraveling;
		playerAction_Inspect.HandleInput(inhibitedInspectionWindow, inhibitedConstruction, guideCardBlocked);
		// Input is gathered for all actions before any of them ticks.
		this.GetInput();
		this.RigidbodySafer();
		this.UpdateEnvironment();
		// The state is sampled before and after the action loop, so only the net change is
		// reported. A change that an action makes and a later action undoes within the same loop
		// raises no notification.
		EMovementState movementState = this.player.movementState;
		PlayerAction[] array = this.actions;
		for (int i = 0; i < array.Length; i++)
		{
			array[i].GameTick(time);
		}
		EMovementState movementState2 = this.player.movementState;
		if (movementState != movementState2)
		{
			this.NotifyMovementStateChange(movementState, movementState2);
		}
		// Must follow the actions, so that the last* slots capture what the actions left in the
		// curr* slots this tick.
		this.UpdateCommandState();
		// Gravity goes last, after UpdateEnvironment has rebuilt universalGravity for this tick.
		this.ApplyGravity();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateTracker()
	{
		// Each later assignment overrides the one before it: first the raw universe position, then
		// the planet auxiliary's local position, then the galaxy auxiliary's position, which wins
		// when both auxiliaries exist.
		this.posTracker.localPosition = this.player.uPosition.vector3;
		this.posTracker.localRotation = base.transform.localRotation;
		if (GameCamera.main.planetAux)
		{
			this.posTracker.localPosition = GameCamera.main.planetAux.uPosToLocalPos_auto(this.player.uPosition);
		}
		if (GameCamera.main.galaxyAux)
		{
			this.posTracker.localPosition = GameCamera.main.galaxyAux.PositionU2P(this.player.uPosition);
			// In galaxy view the tracker is pushed 2000 back along local z.
			this.posTracker.localPosition -= new Vector3(0f, 0f, 2000f);
		}
		// Points velTracker along the player's universe velocity.
		this.velTracker.LookAt(this.velTracker.position + (Vector3)this.player.uVelocity);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateEnvironment()
	{
		// Both gravity fields restart at zero on every call; the steps below only add to them or
		// replace them.
		this.universalGravity = VectorLF3.zero;
		this.localGravity = Vector3.zero;
		// A planet contributes only when it exists, has physics and is loaded below FarLod. Its
		// accurate gravity direction is cached in Shortcut and scaled by the planet's gravity
		// value.
		if (Shortcut.localPlanet != null && Shortcut.localPlanet.physics != null && Shortcut.localPlanet.runtimeLODLevel < EPlanetRuntimeLODLevel.FarLod)
		{
			VectorLF3 vectorLF;
			Shortcut.local_playerGravityDir = (Vector3)Shortcut.localPlanet.physics.GetGForceAccurate(this.player.uPosition, out vectorLF);
			VectorLF3 vectorLF2 = Shortcut.local_playerGravityDir * (float)Shortcut.localPlanet.gravity;
			this.player.controller.universalGravity += vectorLF2;
			this.player.controller.localGravity += (Vector3)vectorLF2;
		}
		// The near planet adds on top of the local one, so where both qualify their pulls are
		// summed.
		if (Shortcut.nearPlanet != null && Shortcut.nearPlanet.physics != null && Shortcut.nearPlanet.runtimeLODLevel < EPlanetRuntimeLODLevel.FarLod)
		{
			VectorLF3 vectorLF;
			Shortcut.near_playerGravityDir = (Vector3)Shortcut.nearPlanet.physics.GetGForceAccurate(this.player.uPosition, out vectorLF);
			VectorLF3 vectorLF2 = Shortcut.near_playerGravityDir * (float)Shortcut.nearPlanet.gravity;
			this.player.controller.universalGravity += vectorLF2;
			this.player.controller.localGravity += (Vector3)vectorLF2;
		}
		MLPlayerAugment.SetEnvironment(this.player.uPosition, out this.player.controller.localGravity, out this.player.controller.universalGravity);
		if (Shortcut.sphereAbsorbM != null)
		{
			// Measures the absorber's offset from the local star. When the squared length of that
			// offset, minus 0.0004, is below the star's sphere radius squared, the absorber's g
			// replaces both gravity fields.
			VectorLF3 vectorLF = (VectorLF3)Shortcut.sphereAbsorbM.transform.position - GameMain.localStar.uPosition;
			if (Vector3.SqrMagnitude(vectorLF.vector3) - 0.0004f < GameMain.localStar.dysonSphere.RadiusSqr())
			{
				this.player.controller.localGravity = (Vector3)Shortcut.sphereAbsorbM.g;
				this.player.controller.universalGravity = Shortcut.sphereAbsorbM.g;
			}
		}
		// During a cut scene gravity is cleared and a zero velocity is written under
		// DesireUniCmd_velocity, with float.MaxValue as the third argument.
		if (CutSceneController.main != null && CutSceneController.isRunning)
		{
			this.localGravity = Vector3.zero;
			this.universalGravity = VectorLF3.zero;
			VFEProviderPackage.Write<Vector3>("DesireUniCmd_velocity", Vector3.zero, 3.4028235E+38f, true);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetCommandStateHeader()
	{
		// Sets this tick's defaults: the command is valid, cursor validity comes from
		// VFInput.onGUI, nothing is dragged, and there is no drone chain (start -1, width 1, no
		// nodes).
		this.cmd.currValid = true;
		this.cmd.currCursorValid = VFInput.onGUI;
		this.cmd.currEnterTransportShip = false;
		this.cmd.currSlotState.inDrag = false;
		this.cmd.currSlotState.brDrag = BuildToolReplaceStates.None;
		this.cmd.currDroneInfo.inDC = false;
		this.cmd.currDroneInfo.selectionRadius = 0;
		this.cmd.currDroneInfo.chainStart = -1;
		this.cmd.currDroneInfo.chainNodes = null;
		this.cmd.currDroneInfo.chainWidth = 1;
		this.cmd.currSlotState.mouseBehavior = SlotMouseBehaviors.None;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateCommandState()
	{
		// Copies each curr* field into its last* twin. Together with SetCommandStateHeader, this
		// means the last* fields hold the previous tick's end state throughout a tick.
		this.cmd.lastValid = this.cmd.currValid;
		this.cmd.lastCursorValid = this.cmd.currCursorValid;
		this.cmd.lastEnterTransportShip = this.cmd.currEnterTransportShip;
		this.cmd.lastSlotState.inDrag = this.cmd.currSlotState.inDrag;
		this.cmd.lastSlotState.brDrag = this.cmd.currSlotState.brDrag;
		this.cmd.lastDroneInfo.inDC = this.cmd.currDroneInfo.inDC;
		this.cmd.lastDroneInfo.selectionRadius = this.cmd.currDroneInfo.selectionRadius;
		this.cmd.lastDroneInfo.chainStart = this.cmd.currDroneInfo.chainStart;
		this.cmd.lastDroneInfo.chainNodes = this.cmd.currDroneInfo.chainNodes;
		this.cmd.lastDroneInfo.chainWidth = this.cmd.currDroneInfo.chainWidth;
		this.cmd.lastSlotState.mouseBehavior = this.cmd.currSlotState.mouseBehavior;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GetInput()
	{
		// Asks every action for input, in array order.
		for (int i = 0; i < this.actions.Length; i++)
		{
			this.actions[i].GetInput();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HandleBaseInput()
	{
		// While text input is active, navigation is aborted through AbortOnlyByUI.
		if (VFInput.inputing)
		{
			this.actionNavi.AbortOnlyByUI();
		}
	}

	public float speed
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.velocity.magnitude;
		}
	}

	public Vector3 velocity
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.rigid.velocity;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.rigid.velocity = value;
		}
	}

	public float horzSpeed
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Returns the signed component of the rigidbody velocity along the model's right axis,
			// not the full ground-plane speed. With velocity (3, 4, 0), right (1, 0, 0) and up (0,
			// 1, 0), horzSpeed is 3, vertSpeed is 4 and speed is 5.
			return Vector3.Dot(this.velocity, this.model.right);
		}
	}

	public Vector3 horzVelocity
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Uses the same projection as horzSpeed, returned as a vector along model.right.
			return this.model.right * Vector3.Dot(this.velocity, this.model.right);
		}
	}

	public float vertSpeed
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return Vector3.Dot(this.velocity, this.model.up);
		}
	}

	public Vector3 vertVelocity
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.model.up * Vector3.Dot(this.velocity, this.model.up);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearForce()
	{
		// Resets both accumulators. Forces added afterwards build up until ApplyLocalForce or
		// UpdatePhysicsDirect hands them to the rigidbody.
		this._lVelocity = VectorLF3.zero;
		this._lForce = VectorLF3.zero;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddLocalForce(Vector3 force)
	{
		this._lForce += force;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddLocalForce(VectorLF3 force)
	{
		this._lForce += force;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ApplyLocalForce()
	{
		// Adds the accumulated force without clearing it, so two calls apply it twice.
		this.rigid.AddForce(this._lForce.vector3);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdatePhysicsDirect()
	{
		// Unlike ApplyLocalForce, this first overwrites the rigidbody velocity with _lVelocity and
		// then adds the force.
		this.rigid.velocity = this._lVelocity.vector3;
		this.rigid.AddForce(this._lForce.vector3);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SleepRigidBody()
	{
		// Acts once for each time the flag is set. It syncs the rigidbody with the player's
		// universe position and velocity, sleeps it only if its velocity is then exactly zero, and
		// clears the flag.
		if (this.rigidbodySleep)
		{
			SpaceSector.UpdateRigidbody(this.rigid, ref this.player.uPosition, ref this.player.uVelocity);
			if (this.rigid.velocity == Vector3.zero)
			{
				this.rigid.Sleep();
			}
			this.rigidbodySleep = false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RigidbodySafer()
	{
		if (!this.rigidbodySleep)
		{
			// A threshold of 1e-8 lets the physics engine put the rigidbody to sleep only at
			// near-zero energy. While rigidbodySleep is set, the threshold is left as it is.
			this.rigid.sleepThreshold = 1E-08f;
		}
	}

	// The player stands along the ground's normal (its place's up on the planet) and faces the way it moves.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateRotation()
	{
		Vector3 up = base.transform.localPosition.normalized;
		Vector3 forward = Vector3.ProjectOnPlane(this.velocity, up);
		// Below a projected speed of 0.01 (squared length under 0.0001), the current facing is
		// projected onto the ground instead of the velocity. For example, velocity (0.005, 0, 0)
		// with up (0, 1, 0) has squared length 0.000025 and takes this fallback.
		if (forward.sqrMagnitude < 0.0001f)
		{
			forward = Vector3.ProjectOnPlane(base.transform.localRotation * Vector3.forward, up);
		}
		base.transform.localRotation = Quaternion.LookRotation(forward, up);
	}

	// The way the move keys send the player across the ground whose normal is up: forward and back along the
	// game camera's heading, right and left across it; none while no move key is held.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public Vector3 GetMoveDirection(Vector3 up)
	{
		// Opposite keys cancel out: forward and back held together give 0, and with no sideways
		// key the method returns zero.
		float forward = (BuiltInKeys.GetKey(BuiltinKey.向前移动).GetKey() ? 1f : 0f) - (BuiltInKeys.GetKey(BuiltinKey.向后移动).GetKey() ? 1f : 0f);
		float right = (BuiltInKeys.GetKey(BuiltinKey.向右移动).GetKey() ? 1f : 0f) - (BuiltInKeys.GetKey(BuiltinKey.向左移动).GetKey() ? 1f : 0f);
		if (forward == 0f && right == 0f)
		{
			return Vector3.zero;
		}
		// The camera looks down at the ground or along it: its forward and up together lean the way it heads.
		Transform cam = GameCamera.main.transform;
		Vector3 heading = Vector3.ProjectOnPlane(cam.forward + cam.up, up).normalized;
		// The sum is normalized, so a diagonal press is as long as a straight one: forward plus
		// right gives (heading + right) / √2. Cross(up, heading) is the right-hand side in Unity's
		// left-handed axes.
		return (heading * forward + Vector3.Cross(up, heading) * right).normalized;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ApplyGamePauseState(bool isPaused)
	{
		// Clearing the flag first makes RigidbodySafer set the low threshold on both pausing and
		// resuming.
		this.rigidbodySleep = false;
		this.RigidbodySafer();
		if (isPaused)
		{
			// Pausing keeps the universe velocity and makes the rigidbody kinematic.
			this._vel_before_pause = (Vector3)this.player.uVelocity;
			this._pauseState = true;
			this.rigid.isKinematic = true;
			return;
		}
		// Resuming restores the velocity only after a recorded pause; a resume with no pause
		// before it changes nothing more.
		if (this._pauseState)
		{
			this._pauseState = false;
			this.rigid.isKinematic = false;
			this.rigid.sleepThreshold = 1E-08f;
			this.player.uVelocity = this._vel_before_pause;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ApplyGravity()
	{
		// Only while rigidbodySleep is set, one sixtieth of universalGravity is added to the
		// universe velocity and the flag is cleared. For example, a pull of 9.8 adds about 0.163
		// per call.
		if (this.rigidbodySleep)
		{
			this.player.uVelocity += this.universalGravity * 0.016666666666666666;
			this.rigidbodySleep = false;
		}
		this.RigidbodySafer();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PresetPlayerRotation()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDesireUPosition(VectorLF3 uPos)
	{
		this.desireUPos = uPos;
		// Stores the target and also publishes it under DesireUniCmd_position, with float.MaxValue
		// as the third argument.
		VFEProviderPackage.Write<VectorLF3>("DesireUniCmd_position", this.desireUPos, 3.4028235E+38f, true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetCameraTarget()
	{
		// Restores the saved pose only for a lock this controller made; while
		// cameraTargetLockExternal is set, both the lock and the pose stay.
		if (this.cameraTargetLock && !this.cameraTargetLockExternal)
		{
			this.player.transform.localPosition = this.memCameraTargetPos;
			this.player.transform.localRotation = this.memCameraTargetRot;
			this.cameraTargetLock = false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetCameraTarget()
	{
		// Saves the pose only on the first call of a lock, so repeated calls keep the original
		// pose for ResetCameraTarget.
		if (!this.cameraTargetLock)
		{
			this.memCameraTargetPos = this.player.transform.localPosition;
			this.memCameraTargetRot = this.player.transform.localRotation;
			this.cameraTargetLock = true;
		}
		// Puts the player at its parent's origin, looking down along (0.5, -3, 0.5).
		this.player.transform.localPosition = new Vector3(0f, 0f, 0f);
		this.player.transform.localRotation = Quaternion.LookRotation(new Vector3(0.5f, -3f, 0.5f));
	}

	public bool modelVisible
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this._modelVisible;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			// The flag is stored even when there is no model.
			if (this.model)
			{
				this.model.gameObject.SetActive(value);
			}
			this._modelVisible = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
		if (!GameCamera.instance.trackingToMecha)
		{
			// While the camera isn't tracking the mecha, this transform follows the player's
			// universe rotation.
			base.transform.rotation = Quaternion.LookRotation((Vector3)this.player.uRotation.forward, (Vector3)this.player.uRotation.up);
		}
		Transform transform = this.model;
		// The roll gathered this frame turns the model once about its local z and is then cleared,
		// along with the frame's motion inputs.
		transform.localRotation *= Quaternion.Euler(0f, 0f, this.rolling);
		this.rolling = 0f;
		this.cmd.motionX = 0f;
		this.cmd.motionY = 0f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OpenBlueprintCopyMode()
	{
		this.actionBuild.OpenBlueprintCopyMode();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OpenBlueprintPasteMode(BlueprintData blueprint, string fullPath)
	{
		this.actionBuild.OpenBlueprintPasteMode(blueprint, fullPath);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyMovementStateChange(EMovementState before, EMovementState after)
	{
		// A state change locks the camera target only while the player views object index 0.
		if (0 == this.player.viewingObjectIndex && before != after)
		{
			this.SetCameraTarget();
		}
		this.OnMovementChangeForLandCheck(before, after);
		if (this.onMovementStateChange != null)
		{
			this.onMovementStateChange(before, after);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnMovementChangeForLandCheck(EMovementState before, EMovementState after)
	{
		PlayerAction_Navigate playerAction_Navigate = this.actionNavi;
		// Forwards the change to each valid forge task of the navigation action's mecha and skips
		// invalid ones.
		for (int i = 0; i < playerAction_Navigate.mecha.forge.tasks.Count; i++)
		{
			MechaForgeTask mechaForgeTask = playerAction_Navigate.mecha.forge.tasks[i];
			if (mechaForgeTask.valid)
			{
				mechaForgeTask.OnMovementChangeForLandCheck(before, after);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Kill()
	{
		// A call on a dead player does nothing.
		if (this.player.dead)
		{
			return;
		}
		this.player.life = 0;
		UIRealtimeTip.Popup("鸿蒙蝉翼试射".Translate(), false, 0);
		GameMain.history.DispatchPlayerKillEvent();
		GameObject gameObject = new GameObject("player-corpse");
		// The corpse is an empty object holding an instance of effect model 103. The instance
		// takes the player's x and y scale but keeps the prefab's z scale.
		GameObject gameObject2 = LDB._effectModels.Select(103).prefabDesc.inst(null);
		gameObject2.transform.parent = gameObject.transform;
		gameObject2.transform.localPosition = Vector3.zero;
		Transform transform = gameObject2.transform;
		Vector3 localScale = gameObject2.transform.localScale;
		transform.localScale = new Vector3(this.player.transform.localScale.x, this.player.transform.localScale.y, localScale.z);
		gameObject.transform.localPosition = base.transform.localPosition;
		// The sound is placed along this transform's direction, scaled to the planet's real
		// radius.
		VectorLF3 vectorLF = (VectorLF3)(base.transform.localPosition.normalized * (float)this.player.planetData.realRadius);
		VFAudio.Create("sword-resolve", gameObject.transform, vectorLF, false);
		gameObject.transform.localRotation = base.transform.localRotation;
		gameObject.transform.localEulerAngles = base.transform.localEulerAngles;
		// Free zeroes the transforms after the corpse has copied them; then the model is hidden.
		this.Free();
		this.modelVisible = false;
		UIWarningTip.Popup("Player Dead", GameMain.localPlanet, false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnTravelToStar(StarData starData)
	{
		// A null star is ignored. Otherwise the star needs at least one planet, because its first
		// planet's OnArrive is called, and every music channel restarts with a decay of 0.2.
		if (starData != null)
		{
			GameMain.data.galaxy.PlanetById(starData.planets[0].id).OnArrive();
			AudioSource[] bgmChannels = VFAudio.bgmChannels;
			for (int i = 0; i < bgmChannels.Length; i++)
			{
				VFAudio.RestartWithDecay(bgmChannels[i], 0.2f);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnCollisionEnter(Collision collision)
	{
		this.HandleCollision(collision, false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnCollisionStay(Collision collision)
	{
		this.HandleCollision(collision, true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HandleCollision(Collision collision, bool stay)
	{
		// Contacts are handled only while walking or sailing, and handling them ends swimming.
		if (this.player.controller.movementStateInFrame == EMovementState.Walk || this.player.controller.movementStateInFrame == EMovementState.Sail)
		{
			this.player.swimming = false;
			List<ContactPoint> list = new List<ContactPoint>();
			collision.GetContacts(list);
			this.universalGravity.Normalize();
			Vector3 vector = Vector3.zero;
			Vector3 vector2 = -Vector3.Normalize((Vector3)this.universalGravity);
			for (int i = 0; i < list.Count; i++)
			{
				// A contact counts when the direction from the player to it leans more than 0.075
				// toward the side opposite gravity. Each counted contact adds the rigidbody
				// velocity minus that velocity's part along the contact normal.
				if (Vector3.Dot(Vector3.Normalize(list[i].point - base.transform.position), vector2) > 0.075f)
				{
					Vector3 vector3 = this.rigid.velocity;
					Vector3 normal = list[i].normal;
					vector3 -= normal * Vector3.Dot(normal, vector3);
					vector += vector3;
				}
			}
			// The sum is divided by all contacts, counted or not, and the result becomes the
			// velocity if it reaches 0.1. Two contacts with one counted at 0.3 give 0.15, which is
			// kept. With no contacts, 0/0 is NaN, the test fails and nothing changes.
			if (vector.magnitude / (float)list.Count >= 0.1f)
			{
				this.rigid.velocity = vector / (float)list.Count;
			}
		}
	}

	public GameData gameData;

	public Player player;

	public Mecha mecha;

	[SerializeField]
	public Rigidbody rigid;

	public Transform model;

	public Transform posTracker;

	public Transform velTracker;

	[NonSerialized]
	public CommandState cmd;

	[NonSerialized]
	public Camera mainCamera;

	[NonSerialized]
	public Vector4 input0;

	[NonSerialized]
	public Vector4 input1;

	public Ray aimRay;

	public Ray fwdRay;

	public VectorLF3 aimRayUOrigin;

	public VectorLF3 aimRayUDir;

	public VectorLF3 fwdRayUOrigin;

	public VectorLF3 fwdRayUDir;

	public bool rigidbodySleep;

	public float overridePlayerSpeed;

	public PlayerAction_Navigate actionNavi;

	public PlayerAction_Rts actionRts;

	public PlayerMove_Walk actionWalk;

	public PlayerMove_Drift actionDrift;

	public PlayerMove_Fly actionFly;

	public PlayerMove_Sail actionSail;

	public PlayerAction_Combat actionCombat;

	public PlayerAction_Pick actionPick;

	public PlayerAction_Mine actionMine;

	public PlayerAction_Build actionBuild;

	public PlayerAction_Inspect actionInspect;

	public PlayerAction_Plant actionPlant;

	public PlayerAction_Death actionDeath;

	/// <summary>
	/// Every action, ticked and asked for input in this order by GameTick and GetInput.
	/// </summary>
	public PlayerAction[] actions;

	[NonSerialized]
	public EMovementState movementStateInFrame;

	[NonSerialized]
	public Vector3 velocityOnLanding;

	public float turning_raw;

	public float rolling;

	public float rollmax;

	/// <summary>
	/// Rebuilt by UpdateEnvironment on every tick and read by ApplyGravity.
	/// </summary>
	public VectorLF3 universalGravity;

	public Vector3 localGravity;

	public float softLandingTime;

	public static bool operationWhenBuild;

	public static bool buildTargetAutoMove;

	public int curTravelStar;

	/// <summary>
	/// Accumulators used by ClearForce, AddLocalForce, ApplyLocalForce and UpdatePhysicsDirect.
	/// </summary>
	public VectorLF3 _lVelocity;

	public VectorLF3 _lForce;

	public Quaternion uRotationWanted;

	/// <summary>
	/// Velocity kept across a pause by ApplyGamePauseState; _pauseState marks that a pause was
	/// recorded.
	/// </summary>
	public Vector3 _vel_before_pause;

	public bool _pauseState;

	public VectorLF3 desireUPos;

	/// <summary>
	/// Set by SetCameraTarget and cleared by ResetCameraTarget; the two mem fields hold the pose
	/// saved when the lock was taken.
	/// </summary>
	public bool cameraTargetLock;

	public bool cameraTargetLockExternal;

	public Vector3 memCameraTargetPos;

	public Quaternion memCameraTargetRot;

	public bool _modelVisible;

	/// <summary>
	/// Called with the before and after states by NotifyMovementStateChange, after the forge tasks
	/// have been told.
	/// </summary>
	public Action<EMovementState, EMovementState> onMovementStateChange;

	/// <summary>
	/// Id of the planet the player has landed on, 0 when not landed; lastLandPlanetId may keep a
	/// planet that is near without being landed on.
	/// </summary>
	public int curLandPlanetId;

	public int lastLandPlanetId;

	// The player travels through a blur (between stars) or through a flux: the guide cards wait meanwhile.
	public bool isBlurTraveling;

	public bool isFluxTraveling;

	// The factory of the planet the player is on, none in space.
	public PlanetFactory factory
	{
		get
		{
			return (this.player != null && this.player.planetData != null) ? this.player.planetData.factory : null;
		}
	}

	public float softLandingRecover
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public bool inPickMode
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}
}
