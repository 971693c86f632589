public class PlatformSystem
{
	// How many material settings the mecha material library holds at most.
	public static int mechaMaterialCapacity = 100;

	public PlanetData planet;

	public PlanetFactory factory;

	// The ground type at each point of the planet's grid: 0 where it is not reformed, else the reform type.
	public byte[] reformData;

	public PlatformSystem(PlanetFactory _factory)
	{
		this.factory = _factory;
		this.planet = _factory.planet;
		this.reformData = new byte[(this.planet != null && this.planet.data != null) ? this.planet.data.dataLength : 0];
	}

	// The grid point of the planet nearest to the direction of the position (from the planet's centre).
	public int GetReformIndexForPosition(UnityEngine.Vector3 pos)
	{
		PlanetRaw data = this.planet.data;
		UnityEngine.Vector3 normalized = pos.normalized;
		double lat = (System.Math.Asin(UnityEngine.Mathf.Clamp(normalized.y, -1f, 1f)) / System.Math.PI + 0.5) * (double)data.precision;
		double lng = System.Math.Atan2((double)normalized.z, (double)normalized.x);
		if (lng < 0.0)
		{
			lng += System.Math.PI * 2.0;
		}
		lng = lng / (System.Math.PI * 2.0) * (double)data.stride;
		return (int)System.Math.Round(lat) * data.stride + (int)System.Math.Round(lng) % data.stride;
	}
}
