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

	public override void Do(UIDysonEditor editor)
	{
	}
}
