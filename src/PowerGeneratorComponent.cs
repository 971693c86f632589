using System;

public class PowerGeneratorComponent
{
	// The state of the Dyson sphere that the generator's projection follows (one of UI.DysonSphereInfo's).
	public struct ProjectShadow
	{
		public int dysonSphereInfo;
	}

	public int id;

	// The entity that holds it.
	public int entityId;

	public int productId;

	public int productCount;

	public int productInc;

	// Seconds left before the product runs out.
	public int productRemainning;

	public int fuelId;

	public int subFuelId;

	public long fuelHeat;

	public int catalystId;

	public int catalystPoint;

	public float localCoef;

	public long capacityCurrentTick;

	public long genEnergyPerTick;

	// Nonzero for a generator that burns fuel.
	public int fuelMask;

	// What the generator gives at full load.
	public int fullCapacity;

	public float wind;

	public PowerGeneratorComponent.ProjectShadow projectShadow;

	// Stacks the items onto the product; returns the count that was not taken (all of it when the item is not the product).
	public int AddProductStacked(int itemId, int count, int inc)
	{
		if (count <= 0 || this.productId <= 0 || itemId != this.productId)
		{
			return count;
		}
		this.productCount += count;
		this.productInc += inc;
		return 0;
	}

	// Takes the whole product when the filter accepts its item, count and inc; returns the count taken.
	public int TryTakeProduct(Func<int, int, int, bool> filter, out int itemId, out int inc)
	{
		itemId = 0;
		inc = 0;
		if (this.productId <= 0 || this.productCount <= 0)
		{
			return 0;
		}
		if (filter != null && !filter(this.productId, this.productCount, this.productInc))
		{
			return 0;
		}
		int count = this.productCount;
		itemId = this.productId;
		inc = this.productInc;
		this.productCount = 0;
		this.productInc = 0;
		return count;
	}

	// The power network the generator feeds, 0 for none.
	public int networkId;

	// Whether the generator is on a network (1) or not (0), and the energy it can give this tick.
	public void GetRequiredEnergy(out int coverage, out int energy)
	{
		coverage = ((this.networkId > 0) ? 1 : 0);
		energy = (int)this.capacityCurrentTick;
	}
}
