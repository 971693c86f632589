/*
 * Holds a debug record of one factory object as public fields on a Unity component: its id,
 * prototype, connections, pose as text, needs, and per-kind detail for belts, inserters, storage,
 * splitters, stations, fractionators and field generators. The class has no methods, so other code
 * has to fill and read these fields. Each nested info type is a [Serializable] struct, so Unity
 * stores it by value inside the component and the Inspector can show it.
 */
using System;
using UnityEngine;

public class DebugFactoryData : MonoBehaviour
{
	public int objectId;

	public string proto;

	public string[] conns;

	/// <summary>
	/// Position, rotation and euler angles are kept as strings, so they serve for display and give
	/// no numeric value to compute with.
	/// </summary>
	public string pos;

	public string rot;

	public float alt;

	public string euler;

	public DebugFactoryData.BeltInfos belt;

	public DebugFactoryData.InserterInfo inserter;

	public DebugFactoryData.StorageConnInfos storage;

	public DebugFactoryData.SplitterInfo splitter;

	public DebugFactoryData.StationInfos station;

	public DebugFactoryData.FractionatorInfos fractionator;

	public DebugFactoryData.FieldGeneratorInfos fieldGenerator;

	public bool hasNeeds;

	public int[] needs;

	public int warningId;

	public bool drawPose;

	public int[] zeroLengthIntArray;

	/// <summary>
	/// Structs are copied by value, so changing a field on a copy does not change the one stored on
	/// the component.
	/// </summary>
	[Serializable]
	public struct BeltInfos
	{
		public int id;

		public string output;

		public string back;

		public string left;

		public string right;

		public string path;
	}

	[Serializable]
	public struct FieldGeneratorInfos
	{
		public int id;

		public long energy;

		public double fieldHolding;

		public int totalCnt;
	}

	[Serializable]
	public struct FractionatorInfos
	{
		public int id;

		public float fluidInputCount;

		public float fluidInputCargoCount;

		public float fluidInputStackAve;
	}

	[Serializable]
	public struct InserterInfo
	{
		public int id;

		public int insertTarget;

		public int insertOffset;

		public int pickTarget;

		public int pickOffset;
	}

	[Serializable]
	public struct SplitterInfo
	{
		public int id;

		public int topId;

		public int bottomId;

		public bool inPriority;

		public bool outPriority;

		public int prioritySlotPresets;

		public int outFilter;

		public int outFilterPreset;
	}

	[Serializable]
	public struct StationInfos
	{
		public int id;

		public int gid;

		public int[] droneDispatchStatus;

		public int droneDispatchStatusSum;

		public int droneStatusCursor;

		public int droneTaskInterval;
	}

	[Serializable]
	public struct StorageConnInfos
	{
		public int id;

		public int previous;

		public int next;

		public int bottom;

		public int top;

		public bool ok;

		public int bans;

		public int searchStart;

		public int lastFullItem;

		public int lastEmptyItem;
	}
}
