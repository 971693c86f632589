using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The courier court of a dispenser: the buildings around it of the two kinds it serves, the entities its couriers
/// replenish, what they carry and how far their round of work has come.
/// </summary>
public class DispenserCourt
{
	public PlanetTransport transport;

	// The two kinds of building it serves; a change of the second has the buildings around looked up anew.
	public int firstProtoId;

	public int secondProtoId;

	public bool SecondTypeChanged;

	public List<int> coverBuildings = new List<int>();

	// The entities its couriers replenish.
	public List<int> replenishes = new List<int>();

	public DispenserPackage deliveryPackage = new DispenserPackage(1);

	// Its round of work: the steps done of the most it works.
	public int workCount;

	public int maxWorkCount = 1;

	public Color idleColor;

	public Color chargeColor;

	public Color activeColor;

	public Color inactiveColor;

	// A round of replenishing runs.
	public bool NeedReplenish
	{
		get
		{
			return this.workCount > 0;
		}
	}

	public bool TypeMatches(int protoId)
	{
		return protoId != 0 && (protoId == this.firstProtoId || protoId == this.secondProtoId);
	}

	// The dispenser of the entity, where it is one of the first kind.
	public DispenserComponent FirstTypeIdx(int entityId)
	{
		EntityData entity = this.transport.factory.entityPool[entityId];
		if (entity.protoId != this.firstProtoId || entity.dispenserId <= 0)
		{
			return null;
		}
		return this.transport.dispenserPool[entity.dispenserId];
	}

	// The entity is replenished too: whether it was new.
	public bool AddReplenish(int entityId)
	{
		if (entityId <= 0 || this.replenishes.Contains(entityId))
		{
			return false;
		}
		this.replenishes.Add(entityId);
		return true;
	}

	// Another court carries another item, or is at another step of its round.
	public bool NeedSyncWith(DispenserCourt other)
	{
		return other.deliveryPackage.itemId != this.deliveryPackage.itemId || other.workCount != this.workCount;
	}

	// The court takes up the other's round, the steps given further on.
	public void StartReplenish(DispenserCourt other, int steps)
	{
		this.maxWorkCount = other.maxWorkCount;
		this.workCount = Mathf.Min(other.workCount + steps, this.maxWorkCount);
	}

	// The share of the round still to go, 0 to 1.
	public float StateLeft()
	{
		return 1f - (float)this.workCount / (float)this.maxWorkCount;
	}
}
