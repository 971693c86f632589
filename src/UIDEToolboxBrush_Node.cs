using UnityEngine;

// The node brush module: a node's place from longitude, latitude and radius, and back. The last place found is
// the point the next node is built at (nodePoint; its x and y kept as nodeXPrev, nodeYPrev).
public class UIDEToolboxBrush_Node : UIDEToolboxBrush
{
	public static Vector3? nodePoint;
	public static float nodeXPrev;
	public static float nodeYPrev;

	// The place at the longitude and latitude (degrees) and the radius.
	public static Vector3 HeightOffsetNodePosFromLonLat(float longitude, float latitude, float radius)
	{
		float lon = longitude * Mathf.Deg2Rad;
		float lat = latitude * Mathf.Deg2Rad;
		Vector3 pos = new Vector3(Mathf.Cos(lat) * Mathf.Cos(lon), Mathf.Sin(lat), Mathf.Cos(lat) * Mathf.Sin(lon)) * radius;
		UIDEToolboxBrush_Node.nodePoint = pos;
		UIDEToolboxBrush_Node.nodeXPrev = pos.x;
		UIDEToolboxBrush_Node.nodeYPrev = pos.y;
		return pos;
	}

	// The place with the given x and y on the sphere of the radius (z on the positive side).
	public static Vector3 NormalizeOffsettedNodePos(float x, float y, float radius)
	{
		float zz = radius * radius - x * x - y * y;
		Vector3 pos = new Vector3(x, y, zz > 0f ? Mathf.Sqrt(zz) : float.NaN);
		if (!float.IsNaN(pos.z))
		{
			UIDEToolboxBrush_Node.nodePoint = pos;
			UIDEToolboxBrush_Node.nodeXPrev = x;
			UIDEToolboxBrush_Node.nodeYPrev = y;
		}
		return pos;
	}

	public static float Lon(Vector3 pos)
	{
		return Mathf.Atan2(pos.z, pos.x) * Mathf.Rad2Deg;
	}

	public static float Lat(Vector3 pos)
	{
		return Mathf.Asin(pos.y / pos.magnitude) * Mathf.Rad2Deg;
	}
}
