using System.Collections.Generic;

namespace ProjectManagement.UI
{
	public static class Map
	{
		/// <summary>
		/// Every preset of the plan type, whatever its usage; empty when the type has none.
		/// </summary>
		public static ChartPresets.Presets[] ChartPresets_GetGlobalPresets(int statPlanType)
		{
			ChartPresets.Presets[] presets;
			if (ChartPresetsDB.presetsDict != null && ChartPresetsDB.presetsDict.TryGetValue(statPlanType, out presets))
			{
				return presets;
			}
			return new ChartPresets.Presets[0];
		}

		/// <summary>
		/// The dashboard presets of the plan type.
		/// </summary>
		public static ChartPresets.Presets[] ChartPresets_GetPresets(int statPlanType)
		{
			List<ChartPresets.Presets> list = new List<ChartPresets.Presets>();
			foreach (ChartPresets.Presets presets in Map.ChartPresets_GetGlobalPresets(statPlanType))
			{
				if (presets.usage == ChartPresets.EUsage.Dashboard)
				{
					list.Add(presets);
				}
			}
			return list.ToArray();
		}
	}
}
