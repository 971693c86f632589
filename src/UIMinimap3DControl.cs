/*
 * Sets up the minimap's 3D scene in late update. It derives scaleRatio from the universe radius,
 * sizes the star body, and shows the planetary system and orbit objects for the star chosen
 * through FormPlanetarySystem. It moves the camera to the pose and field of view held in
 * updatedCameraPose and updatedCameraFov. The player dot shows only at the player's local star,
 * and closing clears the shown star.
 */
using System;
using UnityEngine;

public class UIMinimap3DControl : ManualBehaviour
{
	public Camera cam;
	public RenderTexture rtex;
	public MeshRenderer globeBodyRenderer;
    public Renderer playerDot;
    public GameObject spaceGlobeObject;
    public Transform planetarySystemTrans;
    public Renderer starBodyRenderer;
    public UIMinimapPlanetOrbit planetOrbitPrefab;
    [NonSerialized] public UIMinimapPlanetOrbit[] planetOrbits;
    [NonSerialized] public Material starmat;
    [NonSerialized] public double scaleRatio;
    public StarData showingStar;
    public Pose updatedCameraPose;
    public Vector3 updatedPlanetarySystemPos;
    public float updatedCameraFov;

	public RenderTexture renderTexture => rtex;

	// An orbit for each planet a star can have (its generator makes at most six that circle the star), hidden until shown.
	public override void _OnCreate()
	{
		planetOrbits = new UIMinimapPlanetOrbit[6];
		for (int i = 0; i < planetOrbits.Length; i++)
		{
			planetOrbits[i] = Instantiate(planetOrbitPrefab, planetarySystemTrans);
			planetOrbits[i].gameObject.SetActive(false);
		}
	}

	public override void _OnDestroy()
	{
	}

	public override void _OnOpen()
	{
	}

	public override void _OnClose()
	{
		showingStar = null;
	}

	public override void _OnLateUpdate()
    {
        DetermineRatio();
        DetermineGlobeMaterial();
		DeterminePlanetarySystem();
	    DetermineCamera();
	    DeterminePlayer();
    }

    public void DetermineRatio()
    {
        // Without game data the base is 100. A universe radius of 1000 gives 1100, and a lerp of
        // 0.5 then gives 1550.
        double minRatio = GameMain.data != null ? GameMain.data.history.universeRadius * 1.1 : 100.0;
        scaleRatio = minRatio + (2000.0 - minRatio) * UIRoot.instance.uiGame.globemap.universeRadiusLerp;
    }
    public void DetermineGlobeMaterial()
    {
    }
	public void DeterminePlanetarySystem()
	{
        if (GameMain.localStar != null)
        {
            // Body scale is 0.2 plus the physics radius, so a radius of 1.2 gives 1.4.
            starBodyRenderer.transform.localScale = Vector3.one * (0.2f + 1f * GameMain.localStar.physicsRadius);
        }
        else
        {
            starBodyRenderer.transform.localScale = Vector3.one * 0.2f;
        }
        planetarySystemTrans.gameObject.SetActive(showingStar != null);
        if (showingStar != null)
        {
            // Slots 0 to 2 are hidden, then one slot is shown, in order, for each non-gas planet
            // that orbits the star directly rather than another planet.
            for (int i = 0; i < 3; ++i)
            {
                planetOrbits[i].gameObject.SetActive(false);
            }
            int num = 0;
            int count = showingStar.planetCount;
            for (int i = 0; i < count; i++)
            {
                PlanetData planetData = showingStar.planets[i];
                if (planetData.type != EPlanetType.Gas)
                {
                    if (planetData.orbitAroundPlanet == null)
                    {
                        this.planetOrbits[num].gameObject.SetActive(true);

                        num++;
                    }
                }
            }
            for (int i = num; i < 3; ++i)
            {
                planetOrbits[i].gameObject.SetActive(false);
            }
        }
	}

    public void FormPlanetarySystem(StarData star)
    {
        showingStar = star;
    }

    public void DetermineCamera()
    { 
        cam.transform.SetPositionAndRotation(updatedCameraPose.position, updatedCameraPose.rotation);
        cam.fieldOfView = updatedCameraFov;
	}

	public void DeterminePlayer()
	{

		if (showingStar != null)
		{
			// With no local star the ?. gives null and the comparison is false, which hides the
			// dot; GameMain.data must be set.
			playerDot.enabled = showingStar.id == GameMain.data.localStar?.id;
		}
	}

	// What the minimap shows: the planet, or the planet with its orbit.
	public enum EState
	{
		Planet,
		PlanetOrbit
	}

	public EState state;

	public void SetState(EState state)
	{
		this.state = state;
	}
}
