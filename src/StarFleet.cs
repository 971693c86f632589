using UnityEngine;

// The fleets of a hive's tinder: its own fleet (with its ground units) and the other fleets it leads.
public class StarFleet
{
	public StarFleet.Fleet[] otherFleets;

	public StarFleet.Fleet ownFleet;

	public class Fleet
	{
		public int fleetId;

		public StarFleet.GroundUnits dfGroundUnits;
	}

	// The ground units of a fleet: `c` of them are in use; `pointPos.z` counts those placed.
	public class GroundUnits
	{
		public Vector3Int pointPos;

		public int c;

		public StarFleet.Unit[][] units;
	}

	public struct Unit
	{
		public int hitpoint;
	}
}
