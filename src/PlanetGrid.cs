/*
 * Holds plain data with no behavior of its own. It stores a surface grid's type, segment value and
 * rotation, along with two float constants and static arrays. It keeps power figures in parallel
 * long and int arrays. It also describes a pending build's placement, model, builder progress and
 * parameters.
 */
using UnityEngine;

public class PlanetGrid
{
	public EGridType type;

	public int segment;

	public Quaternion rotation;

	public const float kAltGrid = 1.3333333f;

	public const float kAltShift = 0.2f;

	/// <summary>
	/// Static, so one array is shared by every PlanetGrid rather than held per grid.
	/// </summary>
	public static Vector3[] tmp_snaps;

	public static readonly Vector3 zero = Vector3.zero;

	public static int[] segmentTable;
}
public class PowerStat
{
	public long[] energy;

	public int[] cursor;

	public long[] total;
}
/// <summary>
/// As a struct, assigning or passing a PrebuildData copies its fields.
/// </summary>
public struct PrebuildData
{
	public int id;

	public short protoId;

	public short modelIndex;

	public int ruinId;

	public Vector3 pos;

	public Quaternion rot;

	public Vector3 pos2;

	public Quaternion rot2;

	public float tilt;

	public SimpleHash hash;

	public int hashAddress;

	public int modelId;

	public int colliderId;

	public int extraInfoId;

	public bool isDestroyed;

	public int itemRequired;

	public int grade;

	public int builderModuleId;

	public float builderValue;

	public bool builderLaunched;

	public short pickOffset;

	public short insertOffset;

	public int recipeId;

	public int filterId;

	public int warningId;

	public bool isWarningSetted;

	public int[] parameters;

	public int paramCount;

	public string content;

	// The object and slot an output connection leads to.
	public int output1;

	public int output2;
}
