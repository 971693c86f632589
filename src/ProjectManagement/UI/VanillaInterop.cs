using System.Collections.Generic;
using UnityEngine;

namespace ProjectManagement.UI
{
	public static class VanillaInterop
	{
		/// <summary>
		/// Every chart preset, in the order of ChartPresetsDB.protoDict; a chart's presetIndex is its
		/// place here.
		/// </summary>
		public static List<ChartPresets.Presets> allPresets = new List<ChartPresets.Presets>();

		/// <summary>
		/// The display parameter slots of each preset, indexed by preset index.
		/// </summary>
		public static int[][] StatPlanType_Parameters = new int[0][];

		/// <summary>
		/// Gathers the presets of every loaded ChartPresets, grouped by plan type, and gives each
		/// preset its parameter slots.
		/// </summary>
		public static Dictionary<int, ChartPresets.Presets[]> CreateProtoDict()
		{
			VanillaInterop.allPresets = new List<ChartPresets.Presets>();
			Dictionary<int, List<ChartPresets.Presets>> byType = new Dictionary<int, List<ChartPresets.Presets>>();
			if (ChartPresetsDB.protoDict != null)
			{
				foreach (ChartPresets chartPresets in ChartPresetsDB.protoDict.Values)
				{
					if (chartPresets == null || chartPresets.presets == null)
					{
						continue;
					}
					foreach (ChartPresets.Presets presets in chartPresets.presets)
					{
						VanillaInterop.allPresets.Add(presets);
						List<ChartPresets.Presets> list;
						if (!byType.TryGetValue((int)presets.ePlanType, out list))
						{
							list = new List<ChartPresets.Presets>();
							byType[(int)presets.ePlanType] = list;
						}
						list.Add(presets);
					}
				}
			}
			VanillaInterop.StatPlanType_Parameters = new int[VanillaInterop.allPresets.Count][];
			for (int i = 0; i < VanillaInterop.StatPlanType_Parameters.Length; i++)
			{
				VanillaInterop.StatPlanType_Parameters[i] = new int[ChartData.MAX_DISPLAY_TYPE_COUNT];
			}
			Dictionary<int, ChartPresets.Presets[]> dict = new Dictionary<int, ChartPresets.Presets[]>();
			foreach (KeyValuePair<int, List<ChartPresets.Presets>> pair in byType)
			{
				dict[pair.Key] = pair.Value.ToArray();
			}
			return dict;
		}

		/// <summary>
		/// The watch presets, keyed by preset index.
		/// </summary>
		public static Dictionary<int, ChartPresets.Presets> CreateWathPresetsDict()
		{
			Dictionary<int, ChartPresets.Presets> dict = new Dictionary<int, ChartPresets.Presets>();
			for (int i = 0; i < VanillaInterop.allPresets.Count; i++)
			{
				if (VanillaInterop.allPresets[i].usage == ChartPresets.EUsage.Watch)
				{
					dict[i] = VanillaInterop.allPresets[i];
				}
			}
			return dict;
		}

		/// <summary>
		/// The default size of the preset; 2 by 2 cells when the preset index names none.
		/// </summary>
		public static Vector2Int CalculateChartSize(EStatPlanType statPlanType, int presetIndex)
		{
			if (presetIndex >= 0 && presetIndex < VanillaInterop.allPresets.Count)
			{
				return VanillaInterop.allPresets[presetIndex].defaultSize;
			}
			return new Vector2Int(2, 2);
		}
	}
}
