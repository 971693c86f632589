/*
 * Drives the starmap view camera. LateUpdate eases fov toward fovWanted, runs CameraControl to
 * turn this transform from mouse, stick and touch input, and copies the transform onto the main
 * camera unless a render callback already did so this frame; onPreCull and onPostRender coordinate
 * LateUpdate with OnPreCull and OnPostRender so the grid render and pose copy happen once.
 * SetViewTarget rebuilds UIStarmap.expandedOrbitIds from the orbit structure and asks the grid
 * split to recalculate its size levels, doing nothing while the player holds control priority.
 * SyncToStarmap and SyncBackToMain reset fov, distance and pose from the grid split's wanted view.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class StarmapCamera : MonoBehaviour
{
	public UIStarmap uiStarmap;
	public Camera tarCam;
	public Camera main;
	public Transform gridTrans;
	/// <summary>
	/// dist only takes distWanted's value when SyncState runs.
	/// </summary>
	public double dist;
	public double distWanted;
	/// <summary>
	/// LateUpdate eases fov only while fovWanted differs from this value.
	/// </summary>
	public float fovWantedSet;
	public float fov;
	public float fovWanted;
	public float mouseRotateXSens;
	public float mouseRotateYSens;
	public float mouseRotateZSens;
	public Transform bgStarNear;
	public Transform bgStarFar;
	/// <summary>
	/// Fraction of the fov gap closed each LateUpdate; also scales the zoom step and the roll
	/// decay.
	/// </summary>
	public float dampRatio;
	/// <summary>
	/// Roll angle applied to the camera, set from the bound frame and decayed toward 0 each frame.
	/// </summary>
	public float rollAngleWanted;

	public UIGridSplit tmp_grid_split;

	// The player has taken the camera over: the starmap leaves it alone.
	public bool isControlPriority;

	// This frame's render has been prepared (pre-cull) and finished (post-render).
	public bool onPreCull;

	public bool onPostRender;

	// The main camera's transform while the starmap drives it.
	public Transform cachePose;

	/// <summary>
	/// While false, RefreshCameraPose feeds a roll input of 1 × mouseRotateZSens whenever Ctrl is
	/// up.
	/// </summary>
	public bool isCloseEnoughOnce;

	// The bound frame of the view (none while default).
	public Matrix4x4 boundTransform_;

	// Which layers the view keeps to, by layer index.
	public bool[] pads = new bool[32];

	// The fingers the touch controls follow.
	public InputInterpreter.TouchSlot[] p_touches
	{
		get
		{
			return InputInterpreter.p_touches;
		}
	}

	// Puts the field of view and distance on the camera; the cursor is freed unless kept.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SyncState(bool keepCursor = false)
	{
		this.dist = this.distWanted;
		if (this.tarCam != null)
		{
			this.tarCam.fieldOfView = this.fov;
		}
		if (!keepCursor)
		{
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
		}
	}

	// The frame is done: the next one is prepared anew.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnEndOfFrameWork()
	{
		this.onPreCull = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SyncToStarmap()
	{
		// fov and fovWanted take the grid split's wanted fov, and distWanted its wanted distance
		// scaled down: a wanted distance of 600 gives about 10.
		fov = fovWanted = tmp_grid_split.wantedViewFov;
		distWanted = tmp_grid_split.wantedViewDistance * 0.01666666753590107;
		// The camera sits distWanted along +forward from the origin with identity rotation.
		base.transform.position = VectorLF3.zero + VectorLF3.forward * distWanted;
		base.transform.rotation = Quaternion.identity;
		main.rect = new Rect(0f, 0f, 1f, 1f);
		tarCam.rect = RectTransformUtility.PixelAdjustRect(uiStarmap.game.minimapPaperTrans, Canvas.GetDefaultCanvasPixelRect());
		// cachePose is the main camera's transform itself, not a copy, so the two assignments that
		// follow move what cachePose refers to as well.
		cachePose = main.transform;
		main.transform.position = base.transform.position;
		main.transform.rotation = base.transform.rotation;
		rollAngleWanted = 0f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SyncBackToMain()
	{
		// Runs the same steps as SyncToStarmap in the same order.
		fov = fovWanted = tmp_grid_split.wantedViewFov;
		distWanted = tmp_grid_split.wantedViewDistance * 0.01666666753590107;
		base.transform.position = VectorLF3.zero + VectorLF3.forward * distWanted;
		base.transform.rotation = Quaternion.identity;
		main.rect = new Rect(0f, 0f, 1f, 1f);
		tarCam.rect = RectTransformUtility.PixelAdjustRect(uiStarmap.game.minimapPaperTrans, Canvas.GetDefaultCanvasPixelRect());
		cachePose = main.transform;
		main.transform.position = base.transform.position;
		main.transform.rotation = base.transform.rotation;
		rollAngleWanted = 0f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetViewTarget(PlanetData planet, StarData star, EnemyDFHiveSystem hive, Player player, VectorLF3 lpos, Quaternion lrot, double minDist, double maxDist, bool lockRot, bool immediate)
	{
		// While the player holds control priority the view target is left unchanged, including the
		// expanded orbit set.
		if (isControlPriority)
		{
			return;
		}
		// A star given along with a planet retargets the grid split when its current target is a
		// different star.
		if (star != null && planet != null && tmp_grid_split.currentTarget != null && tmp_grid_split.currentTarget.isStar && tmp_grid_split.currentTarget.star.id != star.id)
		{
			tmp_grid_split.SetTarget(null, star);
		}
		HashSet<int> expandedOrbitIds = UIStarmap.expandedOrbitIds;
		// The shared set is cleared before refilling, so ids from an earlier target do not stay;
		// with no player it is just cleared.
		expandedOrbitIds.Clear();
		if (player != null)
		{
			PlanetData[] _planets;
			// For a player with no fleet whose planet orbits another planet, the sunOrbitPlanets
			// of that parent are scanned; otherwise the planets of the player's star. A player not
			// on a planet ends the method with the set empty and no size recalculation.
			if (planet != null && player.fleetId == 0 && player.planetData != null && player.planetData.planet.orbitAroundPlanet != null)
			{
				_planets = player.planetData.planet.orbitAroundPlanet.sunOrbitPlanets;
			}
			else if (player.planetData != null)
			{
				_planets = player.planetData.star.planets;
			}
			else
			{
				return;
			}
			for (int i = 0; i < _planets.Length; i++)
			{
				PlanetData planetData = _planets[i];
				// A planet is skipped when it orbits nothing, when its parent id was already in
				// the set (Add returns false), or when that parent itself orbits nothing, so each
				// parent is expanded at most once.
				if (planetData.orbitAroundPlanet == null || !expandedOrbitIds.Add(planetData.orbitAroundPlanet.id) || GameMain.galaxy.PlanetById(planetData.orbitAroundPlanet.id).orbitAroundPlanet == null)
				{
					continue;
				}
				foreach (PlanetData item in GameMain.galaxy.PlanetById(planetData.orbitAroundPlanet.id).orbitAroundPlanet.sunOrbitPlanets)
				{
					if (item.orbitAroundPlanet == planetData.orbitAroundPlanet)
					{
						expandedOrbitIds.Add(item.orbitAroundPlanet.id);
					}
				}
			}
			// Size levels are recalculated for the given star and the player's current planet.
			tmp_grid_split.RecalculateSizeLevels(0, star, null, player.planetData);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetViewTarget(PlanetData planet, StarData star, EnemyDFHiveSystem hive, Player player, VectorLF3 lpos, double minDist, double maxDist, bool lockRot, bool immediate)
	{
		// Same expansion over the given star's planets, and it needs no player; with a null star
		// the set is only cleared.
		if (!isControlPriority)
		{
			HashSet<int> expandedOrbitIds = UIStarmap.expandedOrbitIds;
			expandedOrbitIds.Clear();
			if (star != null)
			{
				PlanetData[] planets = star.planets;
				for (int i = 0; i < planets.Length; i++)
				{
					PlanetData planetData = planets[i];
					if (planetData.orbitAroundPlanet == null || !expandedOrbitIds.Add(planetData.orbitAroundPlanet.id) || GameMain.galaxy.PlanetById(planetData.orbitAroundPlanet.id).orbitAroundPlanet == null)
					{
						continue;
					}
					foreach (PlanetData item in GameMain.galaxy.PlanetById(planetData.orbitAroundPlanet.id).orbitAroundPlanet.sunOrbitPlanets)
					{
						if (item.orbitAroundPlanet == planetData.orbitAroundPlanet)
						{
							expandedOrbitIds.Add(item.orbitAroundPlanet.id);
						}
					}
				}
				// With no player, no planet is passed to the recalculation.
				tmp_grid_split.RecalculateSizeLevels(0, star, null, player != null ? player.planetData : null);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetRotationLock(bool lockRot)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DisablePositionLock()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetNorth()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoLockNorthOnce()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnEnable()
	{
		if (GameCamera.main != null)
		{
			// If GameCamera.main has no behind camera yet, this object's BehindCamera is assigned
			// and no rendering jobs are dispatched; otherwise the existing one is disabled and
			// jobs are dispatched.
			if (GameCamera.main.behind == null)
			{
				GameCamera.main.behind = GetComponent<BehindCamera>();
			}
			else
			{
				GameCamera.main.behind.enabled = false;
				// frame cycles through 0 to workerCount − 1 with the frame count and predictFrame
				// is two ahead, wrapping: with 4 workers at frame 10 they are 2 and 0.
				int frame = Time.frameCount % JobManager.multithreadSystemWorkerCount;
				int predictFrame = (frame + 2) % JobManager.multithreadSystemWorkerCount;
				GameMain.data.DispatchLogisticDroneRenderingPrepareJobs2(false, frame, predictFrame);
            }
		}
		else
		{
			int frame = Time.frameCount % JobManager.multithreadSystemWorkerCount;
			int predictFrame = (frame + 2) % JobManager.multithreadSystemWorkerCount;
			GameMain.data.DispatchLogisticDroneRenderingPrepareJobs2(false, frame, predictFrame);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		// starmapVectorField sets stateMachine to 1 or 0 every frame; exploreAudioShut is set here
		// but never cleared by this method.
		if (GameMain.history.starmapVectorField)
		{
			GameMain.legionOnCreep.stateMachine = 1;
			GameMain.legionOnCreep.exploreAudioShut = true;
		}
		else
		{
			GameMain.legionOnCreep.stateMachine = 0;
		}
		// In mode 1 the cursor is reset and this object deactivates itself, so its Update and
		// LateUpdate stop running until it is enabled again.
		if (uiStarmap.mode == 1)
		{
			LocalCursor.SetCursor(UICursor.Normal);
			gameObject.SetActive(false);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
		// The sail switch ends control priority before the check below, so normal handling resumes
		// that same frame.
		if (isControlPriority && VFInput._sailSwitch)
		{
			isControlPriority = false;
		}
		if (isControlPriority)
		{
			return;
		}
		// Easing depends on fovWanted differing from fovWantedSet, not on fov differing from
		// fovWanted.
		if (fovWanted != fovWantedSet)
		{
			// fov moves dampRatio of the way to fovWanted and snaps once the step falls under
			// 0.05: fov 60, wanted 50, dampRatio 0.1 gives 59; at a gap of 0.4 the step 0.04 is
			// too small, so fov becomes 50.
			float num = (fov - fovWanted) * dampRatio;
			fov -= (Mathf.Abs(num) >= 0.05f) ? num : (fov - fovWanted);
			SyncState(keepCursor: true);
		}
		CameraControl();
		// If OnPostRender already ran, the pose copy and SyncState are skipped; if only OnPreCull
		// ran, the grid render and copy are skipped but SyncState still runs.
		if (!onPostRender)
		{
			if (!onPreCull)
			{
				// Without a game UI, both cameras cover the full screen and no grid render
				// happens.
				if (uiStarmap.game != null)
				{
					main.rect = new Rect(0f, 0f, 1f, 1f);
					tarCam.rect = RectTransformUtility.PixelAdjustRect(uiStarmap.game.minimapPaperTrans, Canvas.GetDefaultCanvasPixelRect());
					// The target camera renders once with the grid shader as replacement, matched
					// on each shader's RenderType tag.
					tarCam.RenderWithShader(uiStarmap.camGridShader, "RenderType");
				}
				else
				{
					main.rect = new Rect(0f, 0f, 1f, 1f);
					tarCam.rect = new Rect(0f, 0f, 1f, 1f);
				}
				cachePose = main.transform;
				main.transform.position = base.transform.position;
				main.transform.rotation = base.transform.rotation;
				OnEndOfFrameWork();
			}
			// Called without keepCursor, so the cursor is unlocked and shown on every frame that
			// reaches this point.
			SyncState();
		}
		// Cleared every LateUpdate so the next frame's OnPostRender counts again; onPreCull is
		// cleared by OnEndOfFrameWork instead.
		onPostRender = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPreCull()
	{
		// Grid render and pose copy run here only when neither flag is set yet this frame.
		if (!onPostRender && !onPreCull)
		{
			main.rect = new Rect(0f, 0f, 1f, 1f);
			tarCam.rect = RectTransformUtility.PixelAdjustRect(uiStarmap.game.minimapPaperTrans, Canvas.GetDefaultCanvasPixelRect());
			tarCam.RenderWithShader(uiStarmap.camGridShader, "RenderType");
			cachePose = main.transform;
			main.transform.position = base.transform.position;
			main.transform.rotation = base.transform.rotation;
			OnEndOfFrameWork();
		}
		// Set after the work, so the flag stays true even though OnEndOfFrameWork just cleared it.
		onPreCull = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPostRender()
	{
		// OnEndOfFrameWork runs only on the first post-render since LateUpdate last cleared
		// onPostRender.
		if (!onPostRender)
		{
			OnEndOfFrameWork();
		}
		onPostRender = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CameraControl()
	{
		if (gameObject.activeInHierarchy)
		{
			// While active, input drives the pose and the realtime tip takes the UI cursor z as
			// pitch with yaw 0; while inactive and not under player control, the main camera is
			// snapped to this transform instead.
			RefreshCameraPose();
			UIRealtimeTip uIRealtimeTip = UIRoot.instance.uiGame.realtimeTip;
			uIRealtimeTip.uiPitch = UIRoot.instance.cursorZ;
			uIRealtimeTip.uiYaw = 0f;
		}
		else if (!isControlPriority)
		{
			cachePose = main.transform;
			main.transform.position = base.transform.position;
			main.transform.rotation = base.transform.rotation;
			OnEndOfFrameWork();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshCameraPose()
	{
		// Left Ctrl switches the turn sources from the mouse axes to the gamepad sticks.
		bool ctrlHeld = Input.GetKey(KeyCode.LeftControl);
		float mouseX = Input.GetAxis("Mouse X");
		float mouseY = Input.GetAxis("Mouse Y");
		float scroll = Input.GetAxis("Mouse ScrollWheel");
		// fov 90 gives 1.5; fov 30 gives 0.5, which the floor below raises to 1.
		float fovScale = Mathf.Abs(fov * 0.016666668f);
		if (fovScale < 1f)
		{
			fovScale = 1f;
		}
		// Mouse deltas are multiplied by 40 and Mathf.Min caps only the upper side: mouse y −0.05
		// gives 1, +0.05 gives −2, before sensitivity.
		double pitchDelta = (double)Mathf.Min(1f, ctrlHeld ? ((float)(-VFInput.rightStickPosition.y) * 0.3f) : ((float)(0f - mouseY) * 40f)) * mouseRotateXSens;
		double yawDelta = (double)Mathf.Min(1f, ctrlHeld ? ((float)VFInput.rightStickPosition.x * 0.3f) : ((float)mouseX * 40f)) * mouseRotateYSens;
		// With Ctrl up the roll input is 1 × sensitivity until isCloseEnoughOnce is set, then 0.
		double rollInput = (double)Mathf.Min(1f, ctrlHeld ? ((float)VFInput.leftStickPosition.x * 0.3f) : ((float)(isCloseEnoughOnce ? 0f : 1f))) * mouseRotateZSens;
		// Beyond ±0.5 the roll input nudges fovWanted by half its value, clamped to 0.65–1.1 ×
		// UIStarmap.maxFOV: with maxFOV 60 that is 39–66.
		if (rollInput > 0.5)
		{
			fovWanted = Mathf.Clamp(fovWanted + (float)rollInput * 0.5f, UIStarmap.maxFOV * 0.65f, UIStarmap.maxFOV * 1.1f);
		}
		else if (rollInput < -0.5)
		{
			fovWanted = Mathf.Clamp(fovWanted + (float)rollInput * 0.5f, UIStarmap.maxFOV * 0.65f, UIStarmap.maxFOV * 1.1f);
		}
		// Sums both right-stick axes, the left-stick x and, with Ctrl up, scroll × 20 floored at
		// 0, so scrolling back adds nothing.
		double zoomInput = VFInput.rightStickPosition.x + VFInput.rightStickPosition.y + (double)VFInput.leftStickPosition.x + (ctrlHeld ? 0.0 : ((double)Mathf.Max(0f, scroll * 20f)));
		// Capped at 0.05 from above: fovScale 1.5 and zoomInput 1 give 0.15, reduced to 0.05.
		float fovDelta = Mathf.Min(0.05f, fovScale * 0.1f * (float)zoomInput);
		// Steps under 1e-5 are ignored so idle frames leave fov and the cursor alone.
		if (Mathf.Abs(fovDelta) >= 1E-05f)
		{
			fov -= fovDelta;
			fovWanted = Mathf.Clamp(fov, UIStarmap.maxFOV * 0.65f, UIStarmap.maxFOV * 1.1f);
			SyncState(keepCursor: true);
		}
		// This turn is applied every frame regardless of priority; the rest of the method runs
		// only under control priority.
		base.transform.rotation *= Quaternion.Euler((float)pitchDelta, (float)yawDelta, 0f);
		if (!isControlPriority)
		{
			return;
		}
		VFInput.SetCursorState();
		if (UICombatWarning.isCombat)
		{
			return;
		}
		float h = 0f;
		float v = 0f;
		// Touch steering needs camera input enabled, at least one touch slot, no focused virtual
		// controller and no more than two touches.
		bool touchEnabled = GameCamera.instance.enableInput;
		if (InputInterpreter.p_touches.Length != 0)
		{
			if (touchEnabled)
			{
				if ((bool)UIVirtualController.inst && UIVirtualController.inst.focused)
				{
					touchEnabled = false;
				}
				if (Input.touchCount > 2)
				{
					touchEnabled = false;
				}
			}
		}
		else
		{
			touchEnabled = false;
		}
		if (touchEnabled)
		{
			int activeSlot = -1;
			int activeTouchIndex = -1;
			// Up to three touches are matched to the three slots; an ended or cancelled touch
			// marks slot i fresh so it can be reassigned.
			for (int i = 0; i < Input.touchCount && i < 3; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					p_touches[i].fresh = true;
					continue;
				}
				// A touch whose slot is unassigned or fresh takes the first slot with index −1;
				// when none is free, the slot with the smallest fingerWaveMax is taken over.
				if (p_touches[i].id == -1 || p_touches[i].fresh)
				{
					float minWave = float.MaxValue;
					int slot = -1;
					for (int j = 0; j < 3; j++)
					{
						if (p_touches[j].index == -1)
						{
							p_touches[j].index = i;
							p_touches[j].fresh = false;
							p_touches[j].id = touch.fingerId;
							p_touches[j].fingerWaveMax = 0f;
							p_touches[j].pos = touch.position;
							slot = j;
							break;
						}
						if (minWave > p_touches[j].fingerWaveMax)
						{
							minWave = p_touches[j].fingerWaveMax;
							slot = j;
						}
					}
					if (slot == -1)
					{
						continue;
					}
					if (p_touches[slot].index != -1)
					{
						p_touches[slot].fingerWaveMax = 0f;
						p_touches[slot].index = i;
						p_touches[slot].fresh = false;
						p_touches[slot].id = touch.fingerId;
						p_touches[slot].pos = touch.position;
					}
				}
				else if (p_touches[i].fingerWaveMax < p_touches[i].fingerWave)
				{
					p_touches[i].fingerWaveMax = p_touches[i].fingerWave;
				}
			}
			// Picks the slot to steer with: the first slot whose touch moved becomes active, and a
			// later moving touch is skipped when its squared distance to the active touch is under
			// 8, or replaces it and ends the pass when its nearer distance to the active touch's
			// stored or current position is at least 8.
			for (int k = 0; k < 3; k++)
			{
				if (p_touches[k].index == -1 || p_touches[k].index >= Input.touchCount)
				{
					continue;
				}
				Touch movedTouch = Input.GetTouch(p_touches[k].index);
				// A touch at its stored position has not moved this frame.
				if (p_touches[k].pos == movedTouch.position)
				{
					continue;
				}
				if (activeSlot == -1)
				{
					activeSlot = k;
					activeTouchIndex = p_touches[k].index;
					p_touches[k].pos = movedTouch.position;
					continue;
				}
				if (activeTouchIndex != -1)
				{
					Vector2 refPos = Input.GetTouch(activeTouchIndex).position;
					if ((movedTouch.position - refPos).sqrMagnitude < 8.0)
					{
						continue;
					}
					Vector2 activePos = p_touches[activeSlot].pos;
					float touchDist = (((movedTouch.position - activePos).sqrMagnitude < (movedTouch.position - refPos).sqrMagnitude) ? (movedTouch.position - activePos).magnitude : (movedTouch.position - refPos).magnitude);
					if (touchDist >= 8.0)
					{
						activeSlot = k;
						activeTouchIndex = p_touches[k].index;
						p_touches[k].pos = movedTouch.position;
						break;
					}
				}
				else
				{
					activeSlot = k;
					activeTouchIndex = p_touches[k].index;
					p_touches[k].pos = movedTouch.position;
				}
			}
			h = 0f;
			v = 0f;
			if (activeSlot != -1)
			{
				Touch activeTouch = Input.GetTouch(activeTouchIndex);
				h = (activeTouch.position.x - p_touches[activeSlot].pos.x) / 2f;
				v = (p_touches[activeSlot].pos.y - activeTouch.position.y) / 2f;
			}
		}
		else
		{
			// Without touch steering, every slot holding a finger id is marked fresh so touches
			// are matched again when steering resumes.
			for (int l = 0; l < 3; l++)
			{
				if (p_touches[l].id != -1)
				{
					p_touches[l].fresh = true;
				}
			}
		}
		PlayerAction_Build buildActionOrNull = GameCamera.instance.GetBuildActionOrNull();
		// Pointer over a GUI while silky, or while control with a build action, ends the update
		// here.
		if ((VFInput.silky && VFInput.onGUI) || (VFInput.control && VFInput.onGUI && buildActionOrNull != null))
		{
			return;
		}
		RectTransform minimapBoundViewTrans = uiStarmap.game.minimapPaperTrans;
		// The minimap width as a fraction of the screen width; a minimap half the screen wide
		// halves the turn rates in the non-Manhattan branch.
		float viewScale = RectTransformUtility.PixelAdjustRect(minimapBoundViewTrans, Canvas.GetDefaultCanvasPixelRect()).width / Screen.width;
		// With Ctrl up the touch drag adds twice v to pitch, and twice h to yaw on the next line.
		double pitchInput = (double)Mathf.Min(1f, ctrlHeld ? ((float)(-VFInput.rightStickPosition.y) * 0.3f) : ((float)(0f - mouseY) * 40f)) * mouseRotateXSens + (double)((!ctrlHeld) ? (v * 2f) : 0f);
		double yawInput = (double)Mathf.Min(1f, ctrlHeld ? ((float)VFInput.rightStickPosition.x * 0.3f) : ((float)mouseX * 40f)) * mouseRotateYSens + (double)((!ctrlHeld) ? (h * 2f) : 0f);
		// In this branch the camera turns about the bound frame when GameCamera.absolute is set
		// and boundTransform_ is not default; otherwise it turns freely about its right axis and
		// world up with decaying roll.
		if (ENV.Manhattan)
		{
			float fovScaleFine = fovScale * 0.016f;
			rollInput = (double)Mathf.Min(1f, VFInput.silky ? (ctrlHeld ? ((float)VFInput.leftStickPosition.x * 0.3f) : ((float)VFInput.raw_move_y * 40f)) : 0f) * mouseRotateZSens;
			double zoomInputFine = VFInput.rightStickPosition.x + VFInput.rightStickPosition.y + (double)VFInput.leftStickPosition.x + (!VFInput.control ? ((double)Mathf.Max(0f, scroll * 20f)) : 0.0) + (VFInput.inScrollArea ? ((double)VFInput.mouseScrollDelta) : 0.0);
			// Zoom here uses fovScale × 0.016 with no extra 0.1 factor, capped at 0.05, and the
			// SyncState call frees the cursor.
			float fovDeltaFine = Mathf.Min(0.05f, fovScaleFine * (float)zoomInputFine);
			if (Mathf.Abs(fovDeltaFine) >= 1E-05f)
			{
				fov -= fovDeltaFine;
				fovWanted = Mathf.Clamp(fov, UIStarmap.maxFOV * 0.65f, UIStarmap.maxFOV * 1.1f);
				SyncState();
			}
			if (rollInput > 0.5)
			{
				fovWanted = Mathf.Clamp(fovWanted + (float)rollInput * 0.5f, UIStarmap.maxFOV * 0.65f, UIStarmap.maxFOV * 1.1f);
			}
			else if (rollInput < -0.5)
			{
				fovWanted = Mathf.Clamp(fovWanted + (float)rollInput * 0.5f, UIStarmap.maxFOV * 0.65f, UIStarmap.maxFOV * 1.1f);
			}
			if (GameCamera.absolute && boundTransform_ != default(Matrix4x4))
			{
				// point is the bound frame's origin in world space.
				Vector3 point = boundTransform_.MultiplyPoint(Vector3.zero);
				if ((!Vector3.Cross(point - GameCamera.main.transform.position, GameCamera.main.transform.forward - GameCamera.main.transform.position).sqrMagnitude.Equals(0.0)) && !gridTrans.gameObject.activeInHierarchy)
				{
					gridTrans.gameObject.SetActive(value: true);
				}
				// The grid turns by the inverse bound rotation on every frame this branch runs, so
				// the turns accumulate.
				gridTrans.transform.rotation *= boundTransform_.inverse.rotation;
				Quaternion invGridRot = Quaternion.Inverse(gridTrans.transform.rotation);
				Vector3 gridEuler = invGridRot.ToEuler();
				Vector3 gridUp = invGridRot * base.transform.rotation * Vector3.up;
				base.transform.rotation = base.transform.rotation * Aux.QInverse(base.transform.rotation) * Quaternion.AngleAxis(gridEuler.y, gridUp) * base.transform.rotation * Quaternion.Euler(0f - gridEuler.x, 0f, 0f - gridEuler.z);
				Quaternion localRot = Quaternion.Inverse(gridTrans.transform.rotation) * base.transform.rotation;
				Vector3 euler = (localRot * Quaternion.Inverse(Quaternion.LookRotation(localRot * Vector3.forward))).ToEuler();
				euler.Set(0f, -32f * euler.y, 0f);
				// The scaled y becomes the roll angle when its size exceeds 0.5 or when point plus
				// the camera forward has a y of size under 0.1; otherwise the roll is 0.
				float rollAngle = (Mathf.Abs(euler.y) > 0.5f || Mathf.Abs((point + base.transform.forward).y) < 0.1f) ? euler.y : 0f;
				// An infinite angle leaves rollAngleWanted at its previous value.
				if (!float.IsInfinity(rollAngle))
				{
					rollAngleWanted = rollAngle;
				}
				// The position is shifted by −point and back by +point around the rotation step,
				// so only the rotation changes.
				Matrix4x4 toOrigin = Matrix4x4.Translate(-point);
				Matrix4x4 lookMatrix = Matrix4x4.LookAt(Vector3.zero, (-point).normalized, base.transform.up);
				Matrix4x4 fromOrigin = Matrix4x4.Translate(point);
				base.transform.position = toOrigin.MultiplyPoint(base.transform.position);
				base.transform.rotation *= Quaternion.Inverse(lookMatrix.rotation * Quaternion.Inverse(base.transform.rotation) * Quaternion.Euler(0f, 0f, rollAngleWanted));
				base.transform.position = fromOrigin.MultiplyPoint(base.transform.position);
				// 100 × smoothDeltaTime is about 1.67 at 60 fps and Mathf.Lerp clamps it to 1, so
				// the roll drops to 0 within a frame.
				rollAngleWanted = Mathf.Lerp(rollAngleWanted, 0f, 100f * Time.smoothDeltaTime);
				// When any of the four orbit or rocket layers is flagged in pads, pitch gains the
				// angle between point and world up, negated when the grid forward is more than 90°
				// from point's horizontal part.
				if (pads[LayerMask.NameToLayer("TopOrbit")] || pads[LayerMask.NameToLayer("LocalOrbit")] || pads[LayerMask.NameToLayer("AbsOrbit")] || pads[LayerMask.NameToLayer("Rocket")])
				{
					Vector3 gridForward = gridTrans.forward;
					Vector3 up = Vector3.up;
					Vector3 flatPoint = point - Vector3.Project(point, up);
					pitchInput += Vector3.Angle(point, up) * (double)((Vector3.Angle(gridForward, flatPoint) > 90f) ? (-1f) : 1f);
				}
				// Yaw turns about the grid's up and pitch about the camera's right, both applied
				// to the current rotation.
				Quaternion rotation = Quaternion.AngleAxis(-(float)pitchInput, base.transform.right) * (Quaternion.AngleAxis((float)yawInput, gridTrans.up) * base.transform.rotation);
				Vector3 crossAxis = Vector3.Cross(rotation * Vector3.forward, gridTrans.up);
				// Runs when the new forward is nearly along the grid's up (squared cross ≤ 0.0025,
				// a sine of at most 0.05) and the camera is nearly upright (dot ≥ 0.995); raycasts
				// against the grid then choose a new forward.
				if (crossAxis.sqrMagnitude <= 0.0025f && Vector3.Dot(base.transform.up, Vector3.up) >= 0.995f)
				{
					Ray ray = new Ray(gridTrans.position, -gridTrans.forward);
					Vector3 sideDir = Vector3.Cross(ray.direction, rotation * Vector3.forward).normalized;
					float xMin = gridTrans.GetComponent<Collider>().bounds.min.x;
					float xMax = gridTrans.GetComponent<Collider>().bounds.max.x;
					float yMin = gridTrans.GetComponent<Collider>().bounds.min.y;
					float yMax = gridTrans.GetComponent<Collider>().bounds.max.y;
					float zMin = gridTrans.GetComponent<Collider>().bounds.min.z;
					float zMax = gridTrans.GetComponent<Collider>().bounds.max.z;
					Bounds bounds = new Bounds(new Vector3((xMax - xMin) / 2f, (yMax - yMin) / 2f, (zMax - zMin) / 2f), new Vector3(xMax - xMin, yMax - yMin, zMax - zMin)).ExpandCube(0f, -0.8f);
					Physics.Raycast(new Ray(gridTrans.position - gridTrans.forward * 10f * bounds.extents.x, -gridTrans.forward), out var hitInfo, float.MaxValue, 2048);
					Vector3 probeDir = (ray.origin + ray.direction * hitInfo.distance - gridTrans.position - bounds.center).normalized;
					Physics.Raycast(new Ray(gridTrans.position, probeDir), out var hitInfo2, float.MaxValue, 2048);
					Ray sideRay = new Ray(gridTrans.position, sideDir);
					Ray downRay = new Ray(gridTrans.position, -gridTrans.up);
					bool useAltMask = false;
					if (!useAltMask && Physics.Raycast(sideRay, out var _, 1000f, useAltMask ? 512 : 2048) && !useAltMask)
					{
						Ray forwardRay = new Ray(gridTrans.position - gridTrans.transform.forward * 10f * bounds.extents.x, gridTrans.transform.forward);
						Vector3 sideDirSigned = sideRay.direction;
						if (Vector3.Dot(Vector3.Cross(downRay.direction, sideRay.direction), hitInfo2.point - gridTrans.position) < 0f)
						{
							sideDirSigned *= -1f;
						}
						Vector3 targetForward = Vector3.Cross(forwardRay.direction, sideDirSigned);
						Ray upSideRay = new Ray(gridTrans.position, Vector3.Cross(forwardRay.direction, base.transform.up));
						probeDir = (forwardRay.origin + forwardRay.direction * 0.5f * bounds.extents.x - gridTrans.position - bounds.center).normalized;
						Ray probeRay = new Ray(gridTrans.position, probeDir);
						Vector3 probeProjected = Vector3.ProjectOnPlane(probeRay.direction, targetForward);
						Vector3 flatSide = Vector3.ProjectOnPlane(upSideRay.direction, -gridTrans.up);
						Debug.Log($"1:  {sideRay.direction.ToString()}  1:  {Vector3.Dot(Vector3.Cross(downRay.direction, sideRay.direction), hitInfo2.point - gridTrans.position)}  1: {Vector3.Angle(sideRay.direction, flatSide)} {Vector3.Angle(sideRay.direction, -flatSide)}");
						if (Vector3.Angle(sideRay.direction, (Vector3.Dot(Vector3.Cross(downRay.direction, sideRay.direction), hitInfo2.point - gridTrans.position) > 0f) ? flatSide : (-flatSide)) >= 90f)
						{
							targetForward = Vector3.Cross(base.transform.up, forwardRay.direction);
						}
						if (Vector3.Dot(Vector3.Cross(downRay.direction, probeRay.direction), hitInfo2.point - gridTrans.position) < 0f)
						{
							probeProjected *= -1f;
						}
						if (Vector3.Angle(sideRay.direction, probeProjected) >= 90f || Vector3.Angle(sideRay.direction, -probeProjected) >= 90f)
						{
							// The forward is turned onto targetForward when the projected probe is
							// at least 90° from the side ray in either sign.
							rotation *= Quaternion.FromToRotation(rotation * Vector3.forward, targetForward);
						}
					}
				}
				// The grid's local rotation is set to identity for the two blends and restored
				// afterwards, so gridTrans.up during them is its parent's up.
				Quaternion localRotation = gridTrans.localRotation;
				gridTrans.localRotation = Quaternion.identity;
				Vector3 upwards = rotation * Vector3.up;
				// Each blend closes 25 × mapViewRollSpeed × smoothDeltaTime of the gap: roll speed
				// 0.5 at 60 fps gives about 0.21 per frame.
				base.transform.rotation = Quaternion.Lerp(base.transform.rotation, Quaternion.FromToRotation(rotation * Vector3.forward, gridTrans.up) * rotation, 25f * VFPreferences.inst.mapViewRollSpeed * Time.smoothDeltaTime);
				base.transform.rotation = Quaternion.Lerp(base.transform.rotation, Quaternion.LookRotation(Vector3.ProjectOnPlane(rotation * Vector3.forward, gridTrans.up), Quaternion.FromToRotation(rotation * Vector3.up, upwards) * -gridTrans.up), 25f * VFPreferences.inst.mapViewRollSpeed * Time.smoothDeltaTime);
				// Rebuilding from the x and y Euler angles removes any roll.
				base.transform.rotation = Quaternion.Euler(base.transform.rotation.eulerAngles.x, base.transform.rotation.eulerAngles.y, 0f);
				gridTrans.localRotation = localRotation;
				return;
			}
			// Without a bound frame the roll decays by dampRatio each frame and the grid is
			// hidden.
			rollAngleWanted = Mathf.Lerp(rollAngleWanted, 0f, dampRatio);
			gridTrans.gameObject.SetActive(value: false);
			// Pitch here is +pitchInput about the camera's right, where the bound branch uses
			// −pitchInput; yaw turns about world up.
			base.transform.rotation = Quaternion.AngleAxis((float)pitchInput, base.transform.right) * (Quaternion.AngleAxis((float)yawInput, Vector3.up) * base.transform.rotation) * Quaternion.Euler(0f, 0f, rollAngleWanted);
		}
		else
		{
			float rotateScale = 1f * fovScale;
			// Turn rates are scaled by viewScale, and with Ctrl up the touch drag adds a tenth of
			// h or v, also scaled.
			float pitchAngle = (float)(pitchInput * (double)viewScale + (!ctrlHeld ? ((double)v * 0.1 * (double)viewScale) : 0.0));
			float yawAngle = (float)(yawInput * (double)viewScale + (!ctrlHeld ? ((double)h * 0.1 * (double)viewScale) : 0.0));
			rollInput = Mathf.Min(1f, ctrlHeld ? ((float)VFInput.leftStickPosition.x * 0.3f) : ((float)VFInput.raw_move_y * 10f)) * mouseRotateZSens;
			double zoomAmount = VFInput.rightStickPosition.x + VFInput.rightStickPosition.y + (double)VFInput.leftStickPosition.x + (!ctrlHeld ? ((double)Mathf.Max(0f, scroll * 20f)) : 0.0);
			// zoomStep is 0.1 × zoomAmount capped at 1, times dampRatio.
			float zoomStep = Mathf.Min(1f, 0.1f * (float)zoomAmount) * dampRatio;
			// With control held and a build action present, zoom input, or the move stick under
			// Ctrl, also rotates the build; the fov zoom below still runs.
			if ((Mathf.Abs(zoomStep) >= 1E-05f || (double)((ctrlHeld && VFInput.control) ? VFInput.moveStick.y : 0f) >= 1E-05) && VFInput.control && buildActionOrNull != null)
			{
				// The factor is 0.25 while rawRotate reports deltaT 1, else 0.42666668:
				// rotateScale 1 and zoomStep 0.1 give about 0.043, which rounds to 0.
				int _angle = ((!VFInput.control || !VFInput.rawRotate || !(VFInput.rawRotate.deltaT == 1)) ? Mathf.RoundToInt(rotateScale * zoomStep * 0.42666668f) : Mathf.RoundToInt(rotateScale * zoomStep * 0.25f));
				// Under Ctrl any angle of size 1 or more becomes 1 when the move stick points up,
				// else −1.
				if (Mathf.Abs(_angle) >= 1 && ctrlHeld && VFInput.control)
				{
					_angle = ((!(VFInput.moveStick.y > 0f)) ? (-1) : 1);
				}
				buildActionOrNull.RotateBuild(null, _angle);
			}
			base.transform.rotation = Quaternion.AngleAxis(pitchAngle, base.transform.right) * (Quaternion.AngleAxis(yawAngle, Vector3.up) * base.transform.rotation) * Quaternion.Euler(0f, 0f, 0f);
			if (rollInput > 0.5)
			{
				fovWanted = Mathf.Clamp(fovWanted + (float)rollInput * 0.5f, UIStarmap.maxFOV * 0.65f, UIStarmap.maxFOV * 1.1f);
			}
			else if (rollInput < -0.5)
			{
				fovWanted = Mathf.Clamp(fovWanted + (float)rollInput * 0.5f, UIStarmap.maxFOV * 0.65f, UIStarmap.maxFOV * 1.1f);
			}
			// Zoom uses rotateScale × 0.1, capped at 0.05 from above.
			float fovStep = Mathf.Min(0.05f, rotateScale * 0.1f * (float)zoomAmount);
			if (Mathf.Abs(fovStep) >= 1E-05f)
			{
				fov -= fovStep;
				fovWanted = Mathf.Clamp(fov, UIStarmap.maxFOV * 0.65f, UIStarmap.maxFOV * 1.1f);
				SyncState();
			}
		}
	}
}
