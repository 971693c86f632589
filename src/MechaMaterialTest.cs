public class MechaMaterialTest
{
	// Whether the stock held every item the last tested config cost.
	public bool passed;

	public bool AllTests(ref MechaMaterialSetting.CostYieldCalculator cal)
	{
		cal.CalcStorageItemList();
		for (int i = 0; i < cal.itemsCount; i++)
		{
			if (cal.storageItems[i].count < cal.storageItems[i].cost)
			{
				return false;
			}
		}
		return true;
	}

	// Tests the config as it is, and keeps it in save when it passes.
	public void TestFromConfig(MechaMaterialConfig config, ref MechaMaterialConfig save)
	{
		MechaMaterialSetting.CostYieldCalculator cal = config.GetCostAndYield(0);
		this.passed = this.AllTests(ref cal);
		if (this.passed)
		{
			if (save == null)
			{
				save = new MechaMaterialConfig();
			}
			save.SetWithConfig(config);
		}
	}
}
