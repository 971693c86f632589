/*
 * Holds a set of material settings, the items stocked for them, and their summed and averaged
 * properties. A config is filled from another config by SetWithConfig, from the shared
 * per-category table by DataFromCategoryMatConfig, or emptied by SetStaticDummy. CalcPropertyNs
 * recomputes totalCost, durability and density from mats, and ResetWithAssetFromVanilla reverts
 * settings and then recomputes them. GetCostAndYield hands mats and the stock bundle to a
 * calculator, which MechaMaterialTest uses.
 */
using System;

public class MechaMaterialConfig
{
	// The material settings of each category, by category index.
	public static MechaMaterialSetting[][] categoryMats = new MechaMaterialSetting[0][];

	public MechaMaterialSetting[] mats = new MechaMaterialSetting[0];

	// The items put into the materials' storage.
	public CostItemList costItemList = new CostItemList();

	// The properties of the materials, as CalcPropertyNs works them out.
	public float totalCost;

	public float durability;

	public float density;

	public class CostItemList
	{
		public ItemBundle bundle = new ItemBundle(16);

		// Adds the items of the bundle to the list; true when some were added.
		public bool AddOrIncreaseCount(ItemBundle items)
		{
			bool added = false;
			for (int i = 0; i < items.count; i++)
			{
				ItemBundle.BundleItem item = items.bundleItems[i];
				// Entries with a non-positive id or count are skipped, so an empty or all-zero
				// bundle returns false.
				if (item.itemId <= 0 || item.count <= 0)
				{
					continue;
				}
				this.bundle.Alloc(this.bundle.count + 1);
				int n;
				int overflow;
				this.bundle.AddItemCount(item.itemId, item.count, out n, out overflow);
				// added turns true once any add reports n > 0; the overflow value is not used.
				added |= n > 0;
			}
			return added;
		}

		public void CopyFrom(CostItemList other)
		{
			// Zeroing count empties the list in place; the other list's entries are then added in
			// order.
			this.bundle.count = 0;
			for (int i = 0; i < other.bundle.count; i++)
			{
				this.bundle.Alloc(this.bundle.count + 1);
				this.bundle.AddItemCount(other.bundle.bundleItems[i].itemId, other.bundle.bundleItems[i].count);
			}
		}
	}

	public MechaMaterialSetting.CostYieldCalculator GetCostAndYield(int applyResultItemCount)
	{
		MechaMaterialSetting.CostYieldCalculator cal = default(MechaMaterialSetting.CostYieldCalculator);
		cal.mats = this.mats;
		cal.stock = this.costItemList.bundle;
		cal.applyResultItemCount = applyResultItemCount;
		cal.CalcStorageItemList();
		return cal;
	}

	// Sums the cost of the materials and averages their durability and density.
	public void CalcPropertyNs()
	{
		this.totalCost = 0f;
		this.durability = 0f;
		this.density = 0f;
		// n counts only the non-null settings, so null slots do not lower the averages:
		// durabilities of 10 and 30 plus one null give 20.
		int n = 0;
		for (int i = 0; i < this.mats.Length; i++)
		{
			if (this.mats[i] == null)
			{
				continue;
			}
			this.totalCost += this.mats[i].cost;
			this.durability += this.mats[i].durability;
			this.density += this.mats[i].density;
			n++;
		}
		// With no non-null settings, all three stay 0 and no division by zero happens.
		if (n > 0)
		{
			this.durability /= n;
			this.density /= n;
		}
	}

	// Sets every material that came from a vanilla one back to it.
	public void ResetWithAssetFromVanilla()
	{
		for (int i = 0; i < this.mats.Length; i++)
		{
			MechaMaterialSetting setting = this.mats[i];
			if (setting == null || !setting.HasVanilla())
			{
				continue;
			}
			setting.itemId = setting.vanilla.itemId;
			setting.proto = setting.vanilla.protoId;
			setting.material = setting.vanilla.material;
			// The colours are cloned so that later edits to the setting leave the vanilla array
			// unchanged; null stays null.
			setting.colors = (setting.vanilla.colors != null) ? (UnityEngine.Color32[])setting.vanilla.colors.Clone() : null;
		}
		this.CalcPropertyNs();
	}

	public void SetWithConfig(MechaMaterialConfig other)
	{
		// Null slots of the other config stay null here, and each non-null one is copied into a
		// new setting, so the two configs share no setting objects.
		this.mats = new MechaMaterialSetting[other.mats.Length];
		for (int i = 0; i < this.mats.Length; i++)
		{
			if (other.mats[i] != null)
			{
				this.mats[i] = new MechaMaterialSetting();
				this.mats[i].CopyFrom(other.mats[i]);
			}
		}
		// The properties are copied from the other config, not recomputed.
		this.costItemList.CopyFrom(other.costItemList);
		this.totalCost = other.totalCost;
		this.durability = other.durability;
		this.density = other.density;
	}

	// Makes the config one that holds nothing.
	public void SetStaticDummy()
	{
		this.mats = new MechaMaterialSetting[0];
		// Zeroing count clears the stock, and CalcPropertyNs then sets all three properties to 0.
		this.costItemList.bundle.count = 0;
		this.CalcPropertyNs();
	}

	public void DataFromCategoryMatConfig(int category)
	{
		// An out-of-range category or a null row leaves the config as it was.
		if (category < 0 || category >= MechaMaterialConfig.categoryMats.Length || MechaMaterialConfig.categoryMats[category] == null)
		{
			return;
		}
		MechaMaterialSetting[] source = MechaMaterialConfig.categoryMats[category];
		this.mats = new MechaMaterialSetting[source.Length];
		// Only mats is replaced; the cost list and the properties keep their previous values.
		for (int i = 0; i < source.Length; i++)
		{
			this.mats[i] = new MechaMaterialSetting();
			this.mats[i].CopyFrom(source[i]);
		}
	}
}
