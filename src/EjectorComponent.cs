using UnityEngine;

/// <summary>
/// An EM rail ejector of a factory (in `FactorySystem.ejectorPool`): the orbit of the star's swarm it shoots
/// sails to, its rail's pose towards that orbit, its serving box, and its boost and auto-orbit settings.
/// </summary>
public class EjectorComponent
{
	public int id;

	public int entityId;

	public int servingBoxId;

	public bool turbo;

	public bool autoOrbit;

	// The planet it stands on and the swarm orbit it shoots to (0: none).
	public int planetId;

	public int orbitId;

	// The orbit's rotation seen from the planet and the star, the rail's rotation, and where the rail turns.
	public Quaternion localOrbitRotation = Quaternion.identity;

	public Quaternion orbitRotation = Quaternion.identity;

	public Quaternion railOrbitRotation = Quaternion.identity;

	public Vector3 pivotPos;

	public Vector3 localPlanetPos;

	public VectorLF3 localDirect;

	public VectorLF3 railPlanetPos;

	public double orbitLongitude;

	public Rail rail = new Rail();

	// It shoots to the orbit of that id from now on (0: none).
	public void SetOrbit(int orbitId)
	{
		this.orbitId = orbitId;
	}
}
