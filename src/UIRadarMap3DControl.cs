/*
 * Draws a radar map of the local star's system through its own camera. On open and on each update,
 * DeterminePlanetarySystem compares GameMain.localStar with showingStar. When they differ, it
 * destroys the old orbit objects, computes scaleRatio and builds one orbit per planet.
 * DetermineGuideEntries then places one reused guide entry per EnemyDFHiveSystem at that star, at
 * the same scale. Each late update copies the starmap screen camera's pose and field of view,
 * moves the player dot, and refreshes every orbit from the starmap. showingStar and planetOrbits
 * are shared state: FreePlanetarySystem clears both, and DeterminePlayer touches the orbits only
 * while a star is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class UIRadarMap3DControl : ManualBehaviour
{
	public Camera cam;
    public RenderTexture rtex;
	public MeshRenderer globeBodyRenderer;
    public Renderer playerDot;
	public GameObject spaceGlobeObject;
	public Transform planetarySystemTrans;
	public Renderer starBodyRenderer;
	public UIRadarMapPlanetOrbit planetOrbitPrefab;
	/// <summary>
	/// One orbit object per planet of showingStar, in the same order as star.planets; null while no
	/// system is formed.
	/// </summary>
	[NonSerialized] public UIRadarMapPlanetOrbit[] planetOrbits;

	[NonSerialized] public Material starmat;
	
	/// <summary>
	/// Set to 1 divided by the farthest planet distance, or by the star radius if that is larger.
	/// Example: a star of radius 0.5 with planets at 2 and 5 gives 5, so the ratio is 0.2, the
	/// outer planet lands at 1 and the star is drawn at scale 0.1.
	/// </summary>
	[NonSerialized] public double scaleRatio;

	/// <summary>
	/// The star whose system is built. It is compared by reference every frame to decide whether to
	/// rebuild.
	/// </summary>
	public StarData showingStar;
	
	/// <summary>
	/// Written by DetermineCamera in each late update, together with updatedCameraFov.
	/// </summary>
	public Pose updatedCameraPose;

    public Vector3 updatedPlanetarySystemPos;

    public float updatedCameraFov;

	// The radar panel the guide entries lie in, the entry they are made from, and the entries made.
	public UIZS_RadarMap guidePanel;
	public UIRadarMapGuideEntry guideEntryPrefab;
	[NonSerialized] public List<UIRadarMapGuideEntry> guideEntries = new List<UIRadarMapGuideEntry>();

    /// <summary>
    /// Reads the camera's current target texture, which need not be rtex.
    /// </summary>
    public RenderTexture renderTexture
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => cam.targetTexture;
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
    public override void _OnOpen()
    {
		// showingStar is null after a close, so any non-null local star causes a fresh build here.
		DeterminePlanetarySystem();
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
		// Clears showingStar as well, so the next open rebuilds from scratch.
		FreePlanetarySystem();
    }

	// The local star may change (the player travels): the map follows it.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUpdate()
	{
		DeterminePlanetarySystem();
		// Runs after DeterminePlanetarySystem because the entry positions use the scaleRatio it
		// may have just changed.
		DetermineGuideEntries();
	}

	// The hives of the star shown lie on the map as guide entries, each where it is at the map's scale.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DetermineGuideEntries()
	{
		// Entries are reused by position in guideEntries; count is how many have been filled this
		// frame.
		int count = 0;
		EnemyDFHiveSystem[] hives = GameMain.data.spaceSector.dfHives;
		// With no star shown the loop does not run, and the loop below closes every entry.
		for (int i = 0; showingStar != null && i < hives.Length; i++)
		{
			if (hives[i] == null || hives[i].starData != showingStar)
			{
				continue;
			}
			// The pool grows by one only when all existing entries are already in use. Entries are
			// never destroyed here.
			if (count == guideEntries.Count)
			{
				UIRadarMapGuideEntry newEntry = Instantiate<UIRadarMapGuideEntry>(guideEntryPrefab, guidePanel.transform);
				newEntry.parent = guidePanel;
				newEntry.mapCam = cam;
				guideEntries.Add(newEntry);
			}
			UIRadarMapGuideEntry entry = guideEntries[count++];
			entry.objId = hives[i].hiveAstroId;
			// The hive's offset from the star in universe coordinates, times scaleRatio. With a
			// ratio of 0.2, a hive 5 units away lands 1 map unit from the star.
			entry.Set(ERadarMapGuideType.DFHive, (Vector3)((hives[i].uPos - showingStar.uPosition) * scaleRatio));
			entry._Open();
		}
		// Entries beyond this frame's hive count are closed but kept for reuse.
		for (int i = count; i < guideEntries.Count; i++)
		{
			guideEntries[i]._Close();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnLateUpdate()
    {
		// The camera's field of view is copied first because DeterminePlayer projects through that
		// camera.
		DetermineCamera();
		DeterminePlayer();
    }
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DetermineRatio()
	{
		VFId.Parse<GameReference>(spaceGlobeObject);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DetermineGlobeMaterial()
	{
		
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DeterminePlanetarySystem()
	{
		// The map shows the local star's system, scaled so that its farthest planet lies at 1 from the star.
		StarData star = GameMain.localStar;
		// Same star reference means nothing to rebuild; this runs every frame.
		if (star == showingStar)
		{
			return;
		}
		// FreePlanetarySystem nulls showingStar, so the new star must be assigned after it.
		FreePlanetarySystem();
		showingStar = star;
		if (star == null)
		{
			return;
		}
		// Starting from the star radius keeps the ratio finite for a star with no planets: radius
		// 2 gives a ratio of 0.5.
		double farthest = star.radius;
		for (int i = 0; i < star.planetCount; i++)
		{
			farthest = Math.Max(farthest, (star.planets[i].uPosition - star.uPosition).magnitude);
		}
		scaleRatio = 1.0 / farthest;
		FormPlanetarySystem(star);
	}

	// The orbits of the star shown go.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FreePlanetarySystem()
	{
		if (planetOrbits != null)
		{
			foreach (UIRadarMapPlanetOrbit planetOrbit in planetOrbits)
			{
				Destroy(planetOrbit.gameObject);
			}
		}
		planetOrbits = null;
		showingStar = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FormPlanetarySystem(StarData star)
	{
		// Renderer.material returns this renderer's own material instance, so the tint does not
		// change other users of the shared material.
		Material mat = starBodyRenderer.material;
		VFShaderProperties.SetColorLinear(VFShaderProperties._TintColor, Color.white, mat);
		mat.SetFloat(VFShaderProperties._TintAdditive, 0.7f);
		mat.SetFloat(VFShaderProperties._Fill, 100f);
		// The star is drawn at its true radius in map units.
		float r = (float)(star.radius * scaleRatio);
		starBodyRenderer.transform.localScale = new Vector3(r, r, r);
        planetOrbits = new UIRadarMapPlanetOrbit[star.planetCount];
        for (int j = 0; j < star.planetCount; j++)
        {
			PlanetData planet = star.planets[j];
			UIRadarMapPlanetOrbit planetDiagram = Instantiate<UIRadarMapPlanetOrbit>(planetOrbitPrefab);
			planetDiagram.Set(planet);
			planetOrbits[j] = planetDiagram;
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DetermineCamera()
	{
		Camera _cam = UIRoot.instance.uiGame.starmap.screenCamera;
		// The map camera follows the starmap screen camera's pose and field of view, so both views
		// look the same way.
		updatedCameraPose = _cam.transform.GetPose();
		updatedCameraFov = cam.fieldOfView = _cam.fieldOfView;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DeterminePlayer()
	{
		var uiGame = UIRoot.instance.uiGame;
		// The player cursor icon's world position becomes a screen point in the starmap camera. It
		// is then scaled by 2 over globeGrid and projected by the map camera at a depth of
		// rtex.width.
		var pos = uiGame.starmap.screenCamera.WorldToScreenPoint(uiGame.starmap.playerMagicCursorIcon.rectTransform.GetWorldPosition());
		playerDot.transform.localPosition = VectorUtils.Take_Z(
			cam.ScreenToWorldPoint(new Vector3(pos.x*2/ globalShader.globeGrid.x,
			pos.y*2/ globalShader.globeGrid.y, rtex.width))+ Vector3.forward * 4f)+Vector3.forward * 8.7f;
		// planetOrbits exists only while a star is shown.
		if (showingStar == null)
		{
			return;
		}
		foreach (var planetOrbit in planetOrbits)
		{
			planetOrbit.Refresh(uiGame.starmap.GetPlanetUIF(planetOrbit.planetData));
		}	
	}
}
