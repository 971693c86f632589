using UnityEngine;

// A layer's orbit is set to a radius, inclination and ascending node.
public class UIDEOperationAdjustOrbit : UIDEOperation
{
	public int starIndex;
	public int layerId;
	public double radius;
	public float inclination;
	public float longitude;

	public UIDEOperationAdjustOrbit(int starIndex, int layerId, double radius, float inclination, float longitude)
	{
		this.starIndex = starIndex;
		this.layerId = layerId;
		this.radius = radius;
		this.inclination = inclination;
		this.longitude = longitude;
	}

	// The layer of the star's sphere takes the radius and the orbit, turned as a new layer's is.
	public override void Do(UIDysonEditor editor)
	{
		DysonSphere sphere = GameMain.data.dysonSpheres[this.starIndex];
		DysonSphereLayer layer = sphere != null ? sphere.layersIdBased[this.layerId] : null;
		if (layer == null)
		{
			return;
		}
		layer.orbitRadius = (float)this.radius;
		layer.protoOrbit.inclination = this.inclination;
		layer.protoOrbit.longitude = this.longitude;
		layer.orbitRotation = Quaternion.Euler(0f, this.longitude, 0f) * Quaternion.Euler(0f, 0f, this.inclination);
		layer.targetOrbitRotation = layer.orbitRotation;
	}
}
