/*
 * Plain value struct for one inserter: an entity id and a pc id, its stage and timing counters,
 * the pick and insert targets with their offsets, and the item stack it currently holds.
 * UnityEngine supplies the Vector3 and Quaternion types for its second pose.
 */
using UnityEngine;

public struct InserterComponent
{
	public int id;

	public int entityId;

	public int pcId;

	public EInserterStage stage;

	public int speed;

	public int time;

	public int stt;

	public int delay;

	public int pickTarget;

	public int insertTarget;

	// The storages the inserter grabs from and adds to, 0 where its target is none.
	public int storageIdGrab;

	public int storageIdAdd;

	public bool careNeeds;

	public bool canStack;

	public byte grade;

	public byte stackInput;

	public byte stackOutput;

	public bool bidirectional;

	public short pickOffset;

	public short insertOffset;

	public int filter;

	public int itemId;

	public short itemCount;

	public short itemInc;

	public int stackCount;

	public Vector3 pos2;

	public Quaternion rot2;

	public short t1;

	public short t2;

	public int idleTick;

	public long requireEnergy;
}
