/*
 * A fan-shaped voxel filter with an angle, its radians, a length, an axis and three vector maps;
 * DEG2RAD is π/180.
 */
using UnityEngine;

public class VoxelFilter_Fan : VoxelFilter
{
    public const int MAX_ARR_LEN = 256;
	public int angle;
	public double rad;
	public int length;
	public Vector3[] zero_map;
	public Vector3[] tgx_map;
	public Vector3[] tgz_map;
	public const double DEG2RAD = 0.017453292519943295;
	public const double PI = 3.1415927410125732;
	public const double DOUBLE_PI = 6.2831854820251465;
	public int axis;
}
