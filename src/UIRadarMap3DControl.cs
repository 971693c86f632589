using UnityEngine;
using UnityEngine.UI;
using System;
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
	[NonSerialized] public UIRadarMapPlanetOrbit[] planetOrbits;

	[NonSerialized] public Material starmat;
	
	[NonSerialized] public double scaleRatio;

	public StarData showingStar;
	
	public Pose updatedCameraPose;

    public Vector3 updatedPlanetarySystemPos;

    public float updatedCameraFov;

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
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnLateUpdate()
    {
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
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FormPlanetarySystem(StarData star)
	{
		Material mat = starBodyRenderer.material;
		VFShaderProperties.SetColorLinear(VFShaderProperties._TintColor, Color.white, mat);
		mat.SetFloat(VFShaderProperties._TintAdditive, 0.7f);
		mat.SetFloat(VFShaderProperties._Fill, 100f);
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
		updatedCameraPose = _cam.transform.GetPose();
		updatedCameraFov = cam.fieldOfView = _cam.fieldOfView;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DeterminePlayer()
	{
		var uiGame = UIRoot.instance.uiGame;
		var pos = uiGame.starmap.screenCamera.WorldToScreenPoint(uiGame.starmap.playerMagicCursorIcon.rectTransform.GetWorldPosition());
		playerDot.transform.localPosition = VectorUtils.Take_Z(
			cam.ScreenToWorldPoint(new Vector3(pos.x*2/ globalShader.globeGrid.x,
			pos.y*2/ globalShader.globeGrid.y, rtex.width))+ Vector3.forward * 4f)+Vector3.forward * 8.7f;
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
