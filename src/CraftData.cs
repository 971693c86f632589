/*
 * Plain data for one craft with no behaviour of its own. It holds ids for the craft, its prototype
 * and model, the astro and owner it belongs to, and its port. It also holds flags for dynamic,
 * space and state; a position, rotation and velocity; a hash with its address; and a long list of
 * further int ids.
 */
using UnityEngine;

public struct CraftData
{
	public int id;

	public short protoId;

	public short modelIndex;

	public int astroId;

	public int owner;

	public short port;

	public ECraftProto prototype;

	public bool @dynamic;

	public bool isSpace;

	public byte stateFlags;

	public VectorLF3 pos;

	public Quaternion rot;

	public Vector3 vel;

	public SimpleHash hash;

	public int hashAddress;

	public int combatStatId;

	public int droneId;

	public int fleetId;

	public int unitId;

	public int cAnchorId;

	public int vehicleId;

	public int vPartId;

	public int vdCockpitId;

	public int vdGyroscopeId;

	public int vdTyreId;

	public int vdSuspensionId;

	public int vdEngineId;

	public int vdWarpId;

	public int vdBatteryId;

	public int vdStorageId;

	public int vdFuelStorageId;

	public int vdTankId;

	public int vdConnectorId;

	public int vwGaussId;

	public int vwLaserId;

	public int vwCannonId;

	public int vwMissileId;

	public int vwPlasmaId;

	public int vwDisturbId;

	public int vwThrowId;

	public int vwShieldId;

	public int rigidId;

	public int ccrId;

	public int modelId;

	public int mmblockId;

	public int colliderId;

	public int audioId;
}
