using UnityEngine;

// The view of one star in the universe simulator; the cutscenes take it to place their view by.
public class StarSimulator : MonoBehaviour
{
	// The star it shows, where it stands in the universe and its turn, and its pose as the sector gives it.
	public StarData starData;

	public VectorLF3 uPosition;

	public Quaternion uRotation = Quaternion.identity;

	public QuaternionLF uRot
	{
		get
		{
			return this.uRotation;
		}
	}

	public AstroPose astroPose;

	// Its renderers: the star's mask, its vapor, and its light with the light's disk.
	public StarMaskRenderer rStarMask;

	public StarVaporRenderer rStarVapor;

	public StarLightRenderer rStarLight;

	// The simulator takes the star's place and makes its renderers, each a mesh on a child with its own material.
	public void SetStarData(StarData star)
	{
		this.starData = star;
		this.uPosition = star.uPosition;
		this.rStarMask = new StarMaskRenderer();
		this.rStarMask.partMesh = this.MakeMesh("star mask");
		this.rStarVapor = new StarVaporRenderer();
		this.rStarVapor.mesh = this.MakeMesh("star vapor");
		this.rStarLight = new StarLightRenderer();
		this.rStarLight.rDisk = new StarDiskRenderer();
		this.rStarLight.rDisk.partMesh = this.MakeMesh("star disk");
		this.rStarLight.uLight = new StarUniverseLight();
		this.rStarLight.uLight.mesh = this.MakeMesh("star light");
	}

	private MeshRenderer MakeMesh(string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(base.transform, false);
		MeshRenderer mesh = go.AddComponent<MeshRenderer>();
		mesh.material = new Material((Shader)null);
		return mesh;
	}

	// The star's pose and the view's place as seen from the given place and turn (the game's relative ones).
	public void UpdateUniversalPosition(VectorLF3 relativePos, Quaternion relativeRot)
	{
		Vector3 pos = Maths.QInvRotateLF(relativeRot, relativePos, this.uPosition);
		Quaternion rot = Quaternion.Inverse(relativeRot) * this.uRotation;
		this.astroPose.uPos = this.uPosition;
		this.astroPose.pos = pos;
		this.astroPose.rot = rot;
		base.transform.localPosition = pos;
		base.transform.localRotation = rot;
	}
}
