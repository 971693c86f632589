/*
 * Keeps the dashboard's data: the view state, the stat plan pool, up to ten dashboard pages of
 * charts and the watch list of charts, plus the preset tables and styles the charts draw on.
 * CustomCharts owns the four parts: Init rebuilds them from scratch, GameTick and PrepareTick
 * drive the plans, and Export and Import walk them in one fixed order that each part repeats for
 * its own fields. A ChartData links to a plan only through statPlanId, so removing a plan through
 * CustomCharts also strips every chart that points to it. The number of display parameters a chart
 * saves comes from VanillaInterop.StatPlanType_Parameters by preset index, so writing and reading
 * agree only while that table gives the same lengths. EnemyBriefInfo is a separate snapshot of one
 * enemy, refilled from the sector by SetBriefInfo.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using ProjectManagement.UI;
using System.Linq;

public class CustomCharts
{
	public GameData gameData;

	/// <summary>
	/// Saved along with the layout; its active flag decides whether PrepareTick prepares the plans.
	/// </summary>
	public DashboardViewState currentView;

	public StatPlanPool statPlans;

	// The stat plans, as the statboard names them.
	public StatPlanPool plans
	{
		get
		{
			return this.statPlans;
		}
	}

	public DashboardLayout dashboardLayout;

	public WatchLayout watchLayout;

	/// <summary>
	/// Frees the dashboard UI first if it has been set up, then frees the old parts and builds
	/// fresh ones: a view state with active false, an empty plan pool, one page in slot 0 and an
	/// empty watch list. GameTick and PrepareTick read statPlans directly, so Init must have run
	/// before either is called.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(GameData _gameData)
	{
		if (ProjectManagement.UI.DashboardUI.isInitialized)
		{
			ProjectManagement.UI.DashboardUI.Free();
		}
		this.Free();
		this.gameData = _gameData;
		this.currentView = default(DashboardViewState);
		this.currentView.Init();
		this.statPlans = new StatPlanPool();
		this.statPlans.Init();
		this.dashboardLayout = new DashboardLayout();
		this.dashboardLayout.Init();
		this.watchLayout = new WatchLayout();
		this.watchLayout.Init();
	}

	/// <summary>
	/// Handles parts that were never built, since Init calls it before they exist; the view state
	/// is a struct and can always be freed. The layouts keep their containers (the page array and
	/// the watch list), which lets Import refill them.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		DashboardUI.Free();
		this.currentView.Free();
		if (this.statPlans != null)
		{
			this.statPlans.Free();
		}
		if (this.dashboardLayout != null)
		{
			this.dashboardLayout.Free();
		}
		if (this.watchLayout != null)
		{
			this.watchLayout.Free();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTick()
	{
		this.statPlans.GameTick();
		DashboardUI.GameTick();
	}

	/// <summary>
	/// Plans are prepared only while the dashboard view is marked active; when it is not, the call
	/// does nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PrepareTick()
	{
		if (this.currentView.active)
		{
			this.statPlans.PrepareGameTick();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public StatPlan CreateOrFindStatPlan(EStatPlanType statPlanType, int[] filters, out bool isCreated)
	{
		return this.statPlans.CreateOrFind(statPlanType, filters, out isCreated);
	}

	/// <summary>
	/// Charts are stripped only when the pool reports that it removed the plan, so an unknown id
	/// changes nothing. Each list is walked from its end so that RemoveChartAt shifting later
	/// entries down never skips a chart. For example, with charts for plans [5, 5, 7] and id 5,
	/// index 1 and then index 0 are removed, leaving [7].
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveStatPlan(int id)
	{
		if (this.statPlans.Remove(id))
		{
			DashboardPage[] pages = this.dashboardLayout.pages;
			for (int i = 0; i < pages.Length; i++)
			{
				// Empty page slots are null and are passed over.
				if (pages[i] != null)
				{
					for (int j = pages[i].chartDatas.Count - 1; j >= 0; j--)
					{
						if (pages[i].chartDatas[j].statPlanId == id)
						{
							pages[i].RemoveChartAt(j);
						}
					}
				}
			}
			for (int k = this.watchLayout.chartDatas.Count - 1; k >= 0; k--)
			{
				if (this.watchLayout.chartDatas[k].statPlanId == id)
				{
					this.watchLayout.RemoveChartAt(k);
				}
			}
		}
	}

	/// <summary>
	/// Writes the view state, plans, dashboard pages and watch charts in that order; Import reads
	/// them back in the same order, so the two must change together.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		this.currentView.Export(w);
		this.statPlans.Export(w);
		this.dashboardLayout.Export(w);
		this.watchLayout.Export(w);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		// Frees everything first, so the pages and the watch list are empty before they are
		// refilled.
		this.Free();
		try
		{
			this.currentView.Import(r);
			this.statPlans.Import(r);
			this.dashboardLayout.Import(r);
			this.watchLayout.Import(r);
		}
		catch(Exception ax)
		{
			// On any read failure only the two layouts are rebuilt (one empty page in slot 0 and
			// an empty watch list) and the error is logged. The view state and plans keep whatever
			// was read before the failure, and the reader is left where it stopped.
			this.dashboardLayout.Free();
			this.watchLayout.Free();
			this.dashboardLayout.Init();
			this.watchLayout.Init();
			LogHelper.err(ax, false);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyVeinGroupStatPlanRemappingIndex(int planetAstroId, int[] indexMapping)
	{
		// Slot 0 of the pool is skipped; only active VeinGroup plans on the given planet receive
		// the new index mapping.
		for (int i = 1; i < this.statPlans.pool.Length; i++)
		{
			StatPlan statPlan = this.statPlans.pool[i];
			if (statPlan != null && statPlan.active && statPlan.Type == EStatPlanType.VeinGroup)
			{
				VeinGroupStatPlan veinGroupStatPlan = (VeinGroupStatPlan)statPlan;
				if (veinGroupStatPlan.planetAstroId == planetAstroId)
				{
					veinGroupStatPlan.RemappingVeinGroupIndex(indexMapping);
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnVeinExhausted(int planetAstroId, int veinGroupIndex, UnityEngine.Vector3 pos)
	{
		// Uses the same filter as the remapping above: each active VeinGroup plan for that planet
		// is told which group ran out and where.
		for (int i = 1; i < this.statPlans.pool.Length; i++)
		{
			StatPlan statPlan = this.statPlans.pool[i];
			if (statPlan != null && statPlan.active && statPlan.Type == EStatPlanType.VeinGroup)
			{
				VeinGroupStatPlan veinGroupStatPlan = (VeinGroupStatPlan)statPlan;
				if (veinGroupStatPlan.planetAstroId == planetAstroId)
				{
					veinGroupStatPlan.OnVeinExhausted(veinGroupIndex, pos);
				}
			}
		}
	}
}

public struct DashboardViewState
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init()
	{
		this.active = false;
	}

	/// <summary>
	/// Init clears only the flag and leaves pageIndex as it is, while Free also sets pageIndex back
	/// to 0; both fields are saved as an int and then a bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		this.active = false;
		this.pageIndex = 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(this.pageIndex);
		w.Write(this.active);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		this.pageIndex = r.ReadInt32();
		this.active = r.ReadBoolean();
	}

	public int pageIndex;

	public bool active;
}

public class ChartData
{
	/// <summary>
	/// Zeroes all 16 parameter slots; Import calls it first, so after a load any slot beyond those
	/// the preset saves reads as 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		for (int i = 0; i < 16; i++)
		{
			this.displayTypeParams[i] = 0;
		}
	}

	/// <summary>
	/// Writes the position, size, plan id, the three style indices and the preset index, then as
	/// many parameters as the preset's StatPlanType_Parameters entry lists; depth is not written.
	/// For example, an entry of length 4 writes displayTypeParams[0..3] and leaves the rest out.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(this.pos.x);
		w.Write(this.pos.y);
		w.Write(this.size.x);
		w.Write(this.size.y);
		w.Write(this.statPlanId);
		w.Write(this.genericStyleIndex);
		w.Write(this.backgroundStyleIndex);
		w.Write(this.borderStyleIndex);
		w.Write(this.presetIndex);
		// The entry's length must not exceed 16, the size of displayTypeParams.
		int[] array = VanillaInterop.StatPlanType_Parameters[this.presetIndex];
		for (int i = 0; i < array.Length; i++)
		{
			w.Write(this.displayTypeParams[i]);
		}
	}

	/// <summary>
	/// Reads fields in Export's order. The preset index read here decides how many parameters
	/// follow, so the table must give the same length it gave when the data was written, or every
	/// later field is misread.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		this.Free();
		this.pos = new UnityEngine.Vector2Int(r.ReadInt32(), r.ReadInt32());
		this.size = new UnityEngine.Vector2Int(r.ReadInt32(), r.ReadInt32());
		this.statPlanId = r.ReadInt32();
		// Depth is not saved, so every loaded chart starts at 0.
		this.depth = 0;
		this.genericStyleIndex = r.ReadInt32();
		this.backgroundStyleIndex = r.ReadInt32();
		this.borderStyleIndex = r.ReadInt32();
		this.presetIndex = r.ReadInt32();
		int[] array = VanillaInterop.StatPlanType_Parameters[this.presetIndex];
		for (int i = 0; i < array.Length; i++)
		{
			this.displayTypeParams[i] = r.ReadInt32();
		}
	}

	/// <summary>
	/// Carries settings over when a chart switches from prevPresetIndex to its current preset. Each
	/// preset index from 60 to 78 maps to a group from 0 to 10, and any other index also falls into
	/// group 0. The pair is encoded as current * 11 + previous, and only seven pairs copy a value.
	/// For example, 63 (group 1) to 67 (group 2) gives 2 * 11 + 1 = 23, which copies nothing, while
	/// 67 to 63 gives 1 * 11 + 2 = 13 and copies prevParameter[2] into slot 3.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InheritedParameter(int prevPresetIndex, int[] prevParameter, EStatPlanType statPlanType)
	{
		int num;
		switch (this.presetIndex)
		{
		default:
			num = 0;
			break;
		case 60:
		case 61:
		case 62:
			num = 0;
			break;
		case 63:
		case 64:
		case 65:
		case 66:
			num = 1;
			break;
		case 67:
			num = 2;
			break;
		case 68:
		case 69:
			num = 3;
			break;
		case 70:
			num = 4;
			break;
		case 71:
			num = 5;
			break;
		case 72:
			num = 6;
			break;
		case 73:
			num = 7;
			break;
		case 74:
		case 75:
		case 76:
			num = 8;
			break;
		case 77:
			num = 9;
			break;
		case 78:
			num = 10;
			break;
		}
		int num2;
		switch (prevPresetIndex)
		{
		default:
			num2 = 0;
			break;
		case 60:
		case 61:
		case 62:
			num2 = 0;
			break;
		case 63:
		case 64:
		case 65:
		case 66:
			num2 = 1;
			break;
		case 67:
			num2 = 2;
			break;
		case 68:
		case 69:
			num2 = 3;
			break;
		case 70:
			num2 = 4;
			break;
		case 71:
			num2 = 5;
			break;
		case 72:
			num2 = 6;
			break;
		case 73:
			num2 = 7;
			break;
		case 74:
		case 75:
		case 76:
			num2 = 8;
			break;
		case 77:
			num2 = 9;
			break;
		case 78:
			num2 = 10;
			break;
		}
		// Codes 1 and 2 (into group 0) fill slots 2 and 3; codes 13, 24, 33 and 48 fill slot 3;
		// code 69 (group 6 from group 3) fills slot 0. Codes 2 and 33 read prevParameter[0], and
		// the others read the slot numbered by the previous group.
		switch (num * 11 + num2)
		{
		case 1:
			this.displayTypeParams[2] = prevParameter[num2];
			this.displayTypeParams[3] = prevParameter[num2];
			break;
		case 2:
			this.displayTypeParams[2] = prevParameter[0];
			this.displayTypeParams[3] = prevParameter[0];
			break;
		case 13:
			this.displayTypeParams[3] = prevParameter[num2];
			break;
		case 24:
			this.displayTypeParams[3] = prevParameter[num2];
			break;
		case 33:
			this.displayTypeParams[3] = prevParameter[0];
			break;
		case 48:
			this.displayTypeParams[3] = prevParameter[num2];
			break;
		case 69:
			this.displayTypeParams[0] = prevParameter[num2];
			break;
		}
		// For watch plans the digit type is then reset to the default, overwriting anything copied
		// above: slot 2 for group 0, slot 0 for group 10 and slot 3 for groups 1 to 9.
		switch (statPlanType)
		{
		case EStatPlanType.Watch:
		{
			int num3;
			switch (this.presetIndex)
			{
			default:
				num3 = 0;
				break;
			case 60:
			case 61:
			case 62:
				num3 = 0;
				break;
			case 63:
			case 64:
			case 65:
			case 66:
				num3 = 1;
				break;
			case 67:
				num3 = 2;
				break;
			case 68:
			case 69:
				num3 = 3;
				break;
			case 70:
				num3 = 4;
				break;
			case 71:
				num3 = 5;
				break;
			case 72:
				num3 = 6;
				break;
			case 73:
				num3 = 7;
				break;
			case 74:
			case 75:
			case 76:
				num3 = 8;
				break;
			case 77:
				num3 = 9;
				break;
			case 78:
				num3 = 10;
				break;
			}
			switch (num3)
			{
			case 0:
				this.displayTypeParams[2] = (int)GenericDigitalSegment.GetDefaultDigitType();
				break;
			case 1:
				this.displayTypeParams[3] = (int)GenericDigitalSegment.GetDefaultDigitType();
				break;
			case 2:
				this.displayTypeParams[3] = (int)GenericDigitalSegment.GetDefaultDigitType();
				break;
			case 3:
				this.displayTypeParams[3] = (int)GenericDigitalSegment.GetDefaultDigitType();
				break;
			case 4:
				this.displayTypeParams[3] = (int)GenericDigitalSegment.GetDefaultDigitType();
				break;
			case 5:
				this.displayTypeParams[3] = (int)GenericDigitalSegment.GetDefaultDigitType();
				break;
			case 6:
				this.displayTypeParams[3] = (int)GenericDigitalSegment.GetDefaultDigitType();
				break;
			case 7:
				this.displayTypeParams[3] = (int)GenericDigitalSegment.GetDefaultDigitType();
				break;
			case 8:
				this.displayTypeParams[3] = (int)GenericDigitalSegment.GetDefaultDigitType();
				break;
			case 9:
				this.displayTypeParams[3] = (int)GenericDigitalSegment.GetDefaultDigitType();
				break;
			case 10:
				this.displayTypeParams[0] = (int)GenericDigitalSegment.GetDefaultDigitType();
				break;
			}
			break;
		}
		}
	}

	public UnityEngine.Vector2Int pos;

	public UnityEngine.Vector2Int size;

	public int depth;

	public int statPlanId;

	public int presetIndex;

	public int genericStyleIndex;

	public int backgroundStyleIndex;

	public int borderStyleIndex;

	/// <summary>
	/// Always 16 slots, of which only the first N are saved, with N given for each preset index.
	/// </summary>
	public int[] displayTypeParams = new int[ChartData.MAX_DISPLAY_TYPE_COUNT];

	public const int MAX_DISPLAY_TYPE_COUNT = 16;
}

public static class ChartPresetsDB
{
	/// <summary>
	/// Lookups by plan type or preset read these dictionaries, so Load must have run before them.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void Load()
	{
		ChartPresetsDB.protoDict = ProtoImage.CreateDict<ChartPresets>();
		ChartPresetsDB.presetsDict = VanillaInterop.CreateProtoDict();
		ChartPresetsDB.watchPresetsDict = VanillaInterop.CreateWathPresetsDict();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static ChartPresets.Presets[] GetPresetsArray(EStatPlanType statPlanType)
	{
		// A type with no entry throws KeyNotFoundException.
		return presetsDict[(int)statPlanType];
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static ChartPresets.Presets GetPresets(EStatPlanType statPlanType, ChartPresets.EUsage usage, int presetIndex)
	{
		// Dashboard presets and any other usage go through the Map tables by plan type. Watch
		// presets come from one dictionary keyed by preset index alone, so statPlanType plays no
		// part there.
		switch (usage)
		{
		default:
			return Map.ChartPresets_GetGlobalPresets((int)statPlanType)[presetIndex];
		case ChartPresets.EUsage.Dashboard:
			return Map.ChartPresets_GetPresets((int)statPlanType)[presetIndex];
		case ChartPresets.EUsage.Watch:
			return ChartPresetsDB.watchPresetsDict[presetIndex];
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Array GetChartStyleTypeEnumArray()
	{
		return ChartPresetsDB.styleTypeEnumArray;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static ChartStyle[] GetChartStyles()
	{
		return ChartPresetsDB.styles;
	}

	/// <summary>
	/// Sprites come back in the same order as the presets, so each sprite's index is its preset
	/// index.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Sprite[] GetSpriteArray(EStatPlanType statPlanType)
	{
		ChartPresets.Presets[] array = ChartPresetsDB.presetsDict[(int)statPlanType];
		Sprite[] array2 = new Sprite[array.Length];
		for (int i = 0; i < array.Length; i++)
		{
			array2[i] = array[i].sprite;
		}
		return array2;
	}

	/// <summary>
	/// Every type starts new charts at preset 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetDefaultCreatePresetIndex(EStatPlanType statPlanType)
	{
		return 0;
	}

	/// <summary>
	/// Fixed limits per type: the three applied types take theirs from ProductionStat, VeinGroup
	/// allows 255, and None or any unlisted type allows 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetChartExistMaxCount(EStatPlanType statPlanType)
	{
		switch (statPlanType)
		{
		case EStatPlanType.None:
			return 0;
		case EStatPlanType.Production:
			return 6;
		case EStatPlanType.PowerGeneration:
			return 8;
		case EStatPlanType.PowerConsumption:
			return 5;
		case EStatPlanType.SandStorage:
			return 6;
		case EStatPlanType.SandIo:
			return 6;
		case EStatPlanType.AppliedHighFrame:
			return ProductionStat.MAX_FRAME;
		case EStatPlanType.AppliedQuantumChemical:
			return ProductionStat.MAX_CHEMICAL;
		case EStatPlanType.AppliedCrystalSilicon:
			return ProductionStat.MAX_DEUT;
		case EStatPlanType.VeinGroup:
			return byte.MaxValue;
		default:
			return 0;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetPresetsPrefabPathFromType(int type)
	{
		// Uses the first preset in the type's array, so that array must not be empty.
		return OFAbstractions.Dashboard_SubUIPrefabPath((int)ChartPresetsDB.presetsDict[type][0].ePlanType);
	}

	public static Dictionary<int, ChartPresets> protoDict;

	public static Dictionary<int, ChartPresets.Presets[]> presetsDict;

	public static Dictionary<int, ChartPresets.Presets> watchPresetsDict;

	public static ChartStyle[] styles;

	public static Array styleTypeEnumArray;
}

[Serializable]
public class ChartStyle
{
	/// <summary>
	/// Three style types have fixed labels; any other value falls back to the enum's own name
	/// through ToString.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string StyleTypeToString(EChartStyleType type)
	{
		switch (type)
		{
		case EChartStyleType.GenericStyle:
			return "通用";
		case EChartStyleType.BackgroundStyle:
			return "背景";
		case EChartStyleType.BorderStyle:
			return "边框";
		default:
			return type.ToString();
		}
	}

	public string name;

	public EChartStyleType type;

	public ChartStyleSelector[] selectors;
}

[Serializable]
public class ChartStyleDeclaration
{
	/// <summary>
	/// Values below min give min, and anything else is capped at max: Clamp(7, 0, 5) = 5 and
	/// Clamp(-2, 0, 5) = 0. When min &gt; max, a value at or above min returns max, so Clamp(10, 8,
	/// 5) = 5.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int Clamp(int value, int min, int max)
	{
		if (value >= min)
		{
			return Math.Min(value, max);
		}
		return min;
	}

	/// <summary>
	/// Same rule for long values.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public long Clamp(long value, long min, long max)
	{
		if (value >= min)
		{
			return Math.Min(value, max);
		}
		return min;
	}

	public ChartStyleDeclaration.EType type;

	public Compound value;

	// The property the declaration sets, and how its value is laid out (0: padding of the border, 3: of the rect transform).
	public EStyleKeys key;

	public int typesetting;

	/// <summary>
	/// Sets the text's colour (the value's four doubles), its anchor (uint0) or its font (obj), as the
	/// declaration's type says; other types leave the text as it is.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Apply(Text text)
	{
		if (text == null)
		{
			return;
		}
		switch (this.type)
		{
		case ChartStyleDeclaration.EType.Color:
			text.color = this.value.AsVec4();
			break;
		case ChartStyleDeclaration.EType.TextAnchor:
			text.alignment = (TextAnchor)this.value.uint0;
			break;
		case ChartStyleDeclaration.EType.Font:
			text.font = this.value.obj as Font;
			break;
		}
	}

	public enum EType
	{
		None,
		Padding = 1,
		TextAnchor = 5,
		ImageType = 10,
		Color = 20,
		Sprite = 50,
		Texture,
		Material,
		Font
	}
}

/// <summary>
/// Ten fixed page slots, where a null slot is an unused page.
/// </summary>
public class DashboardLayout
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init()
	{
		// Only slot 0 gets a page; the other slots stay null until AddPage or Import fills them.
		this.pages = new DashboardPage[10];
		this.pages[0] = new DashboardPage();
		this.pages[0].Init();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		// Frees and clears every slot but keeps the array, so the layout can be refilled by Import
		// or AddPage without calling Init again.
		for (int i = 0; i < 10; i++)
		{
			if (this.pages[i] != null)
			{
				this.pages[i].Free();
				this.pages[i] = null;
			}
		}
		GC.Collect(0, GCCollectionMode.Optimized);
	}

	/// <summary>
	/// Puts a new page in the lowest null slot and returns that slot, or -1 when all ten are taken.
	/// With slots 0 and 2 in use, it returns 1.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int AddPage(int index)
	{
		int i = 0;
		while (i < 10)
		{
			if (this.pages[i] == null)
			{
				this.pages[i] = new DashboardPage();
				this.pages[i].Init();
				return i;
			}
			i++;
		}
		return -1;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemovePage(int id)
	{
		// Leaves the slot null, so later pages keep their slot numbers; the page context menu is
		// closed afterwards.
		this.pages[id].Free();
		this.pages[id] = null;
		ProjectManagement.UI.DashboardUI.ClosePageContextMenu();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		// Writes one bool per slot, followed by the page's data only when the bool is true, for
		// ten flags in all.
		for (int i = 0; i < 10; i++)
		{
			if (this.pages[i] == null)
			{
				w.Write(false);
			}
			else
			{
				w.Write(true);
				this.pages[i].Export(w);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		// A false flag leaves the slot untouched rather than clearing it, so a layout that still
		// holds pages must be freed first, as CustomCharts.Import does. A true flag reuses the
		// existing page or creates one.
		for (int i = 0; i < 10; i++)
		{
			if (r.ReadBoolean())
			{
				if (this.pages[i] == null)
				{
					this.pages[i] = new DashboardPage();
					this.pages[i].Init();
				}
				this.pages[i].Import(r);
			}
		}
	}

	public DashboardPage[] pages;

	public const int MAX_PAGE_COUNT = 10;
}

public class DashboardPage
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init()
	{
		this.name = "看板";
		this.chartDatas = new List<ChartData>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		// Empties the list but keeps it, so Import can add to it straight afterwards.
		List<ChartData> list = this.chartDatas;
		if (list != null)
		{
			list.Clear();
		}
		GC.Collect(0, GCCollectionMode.Optimized);
	}

	/// <summary>
	/// Returns null and adds nothing when statPlan is null. The size comes from the plan type and
	/// preset, and every chart starts with generic and background style 0 and no border style (-1).
	/// pos is only read, even though it is passed by ref.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ChartData AddChart(StatPlan statPlan, ref UnityEngine.Vector2Int pos, int presetIndex)
	{
		if (statPlan == null)
		{
			return null;
		}
		ChartData chartData = new ChartData();
		chartData.presetIndex = presetIndex;
		chartData.pos = pos;
		chartData.size = VanillaInterop.CalculateChartSize(statPlan.Type, presetIndex);
		chartData.statPlanId = statPlan.id;
		chartData.depth = 0;
		switch (statPlan.Type)
		{
		// Storage charts mark each parameter the preset saves as unset (-1), then put a fixed
		// value in slot 2.
		case EStatPlanType.SandStorage:
		{
			chartData.genericStyleIndex = 0;
			chartData.backgroundStyleIndex = 0;
			chartData.borderStyleIndex = -1;
			int[] array = VanillaInterop.StatPlanType_Parameters[presetIndex];
			for (int i = 0; i < array.Length; i++)
			{
				chartData.displayTypeParams[i] = -1;
			}
			chartData.displayTypeParams[2] = 56;
			break;
		}
		// IO charts set slot 0 to a fixed value and slot 3 to the default digit type, leaving the
		// other slots at 0 rather than -1.
		case EStatPlanType.SandIo:
			chartData.genericStyleIndex = 0;
			chartData.backgroundStyleIndex = 0;
			chartData.borderStyleIndex = -1;
			chartData.displayTypeParams[0] = 41;
			chartData.displayTypeParams[3] = (int)GenericDigitalSegment.GetDefaultDigitType();
			break;
		// Every other type marks all the parameters the preset saves as unset with -1.
		default:
		{
			chartData.genericStyleIndex = 0;
			chartData.backgroundStyleIndex = 0;
			chartData.borderStyleIndex = -1;
			int[] array2 = VanillaInterop.StatPlanType_Parameters[presetIndex];
			for (int i = 0; i < array2.Length; i++)
			{
				chartData.displayTypeParams[i] = -1;
			}
			break;
		}
		}
		this.chartDatas.Add(chartData);
		return chartData;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveChart(ChartData chartData)
	{
		this.RemoveChartAt(this.chartDatas.IndexOf(chartData));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveChartAt(int removeIndex)
	{
		// Out-of-range indices are ignored, including -1 from RemoveChart when the chart is not on
		// this page.
		if (removeIndex < 0 || removeIndex >= this.chartDatas.Count)
		{
			return;
		}
		ChartData chartData = this.chartDatas[removeIndex];
		// Clears every UI reference to the chart before it goes. The hover is reset, and if the
		// chart is being dragged or resized, both drag and resize are released and the matching
		// reference is cleared.
		if (chartData == ChartUI.hoveringChart)
		{
			ChartUI.SetHoveringChart(null);
		}
		ChartData chartData2 = ProjectManagement.UI.DashboardUI.draggingChart;
		ChartData chartData3 = ProjectManagement.UI.DashboardUI.resizingChart;
		if (chartData == chartData2 || chartData == chartData3)
		{
			ProjectManagement.UI.DashboardUI.OnDragchartReleased();
			ProjectManagement.UI.DashboardUI.OnResizechartReleased();
			if (chartData == chartData2)
			{
				ProjectManagement.UI.DashboardUI.SetDraggingchart(null);
			}
			if (chartData == chartData3)
			{
				ProjectManagement.UI.DashboardUI.SetResizingchart(null);
			}
		}
		this.chartDatas[removeIndex].Free();
		this.chartDatas.RemoveAt(removeIndex);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		// Writes the name, the chart count and then each chart in list order; Import reads the
		// same layout.
		w.Write(this.name);
		w.Write(this.chartDatas.Count);
		for (int i = 0; i < this.chartDatas.Count; i++)
		{
			this.chartDatas[i].Export(w);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		// Free clears the list first, so loaded charts replace the old ones rather than adding to
		// them; the list must already exist, which Init ensures.
		this.Free();
		this.name = r.ReadString();
		int num = r.ReadInt32();
		for (int i = 0; i < num; i++)
		{
			ChartData chartData = new ChartData();
			chartData.Import(r);
			this.chartDatas.Add(chartData);
		}
	}

	public string name;

	public List<ChartData> chartDatas;

	public static HashSet<UnityEngine.Vector2Int> visited_pos_set = new HashSet<UnityEngine.Vector2Int>();

	public static Queue<UnityEngine.Vector2Int> pos_queue = new Queue<UnityEngine.Vector2Int>();

	public static List<UnityEngine.Vector3Int> overlap_list = new List<UnityEngine.Vector3Int>();
}

public class WatchLayout
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init()
	{
		this.chartDatas = new List<ChartData>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		List<ChartData> list = this.chartDatas;
		if (list != null)
		{
			list.Clear();
		}
		GC.Collect(0, GCCollectionMode.Optimized);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ChartData AddChart()
	{
		// Every new watch chart is the same: preset 60, 4 by 4 at (0, 0), plan id 0, default
		// styles with no border, and the default digit type in slot 0.
		ChartData chartData = new ChartData();
		chartData.presetIndex = 60;
		chartData.pos = new UnityEngine.Vector2Int(0, 0);
		chartData.size = new UnityEngine.Vector2Int(4, 4);
		chartData.statPlanId = 0;
		chartData.depth = 0;
		chartData.genericStyleIndex = 0;
		chartData.backgroundStyleIndex = 0;
		chartData.borderStyleIndex = -1;
		chartData.displayTypeParams[0] = (int)GenericDigitalSegment.GetDefaultDigitType();
		this.chartDatas.Add(chartData);
		return chartData;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveChart(ChartData chartData)
	{
		this.RemoveChartAt(this.chartDatas.IndexOf(chartData));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveChartAt(int removeIndex)
	{
		if (removeIndex < 0 || removeIndex >= this.chartDatas.Count)
		{
			return;
		}
		ChartData chartData = this.chartDatas[removeIndex];
		// Unlike a dashboard page, only the hover is cleared here; watch charts are not checked
		// against dragging or resizing.
		if (chartData == ChartUI.hoveringChart)
		{
			ChartUI.SetHoveringChart(null);
		}
		this.chartDatas[removeIndex].Free();
		this.chartDatas.RemoveAt(removeIndex);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		// Writes the chart count and then each chart, with no name as a dashboard page has.
		w.Write(this.chartDatas.Count);
		for (int i = 0; i < this.chartDatas.Count; i++)
		{
			this.chartDatas[i].Export(w);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		// Clears first, so loaded charts replace the current ones.
		this.Free();
		int num = r.ReadInt32();
		for (int i = 0; i < num; i++)
		{
			ChartData chartData = new ChartData();
			chartData.Import(r);
			this.chartDatas.Add(chartData);
		}
	}

	public List<ChartData> chartDatas;
}

public class EnemyBriefInfo
{
	/// <summary>
	/// Returns every field to its empty value; builderState, turretState, unitState, relayState and
	/// tinderState use -1 rather than 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		this.astroId = 0;
		this.enemyId = 0;
		this.enemyClusterId = 0;
		this.enemyFormId = 0;
		this.enemyPortId = 0;
		this.enemyFormUnitCount = 0;
		this.isBasePit = false;
		this.protoId = 0;
		this.modelIndex = 0;
		this.enemyProto = null;
		this.prefabDesc = null;
		this.hive = null;
		this.pos = default(UnityEngine.Vector3);
		this.baseId = 0;
		this.level = 0;
		this.exp = 0;
		this.expNext = 0;
		this.turboTicks = 0;
		this.hp = 0;
		this.hpMax = 0;
		this.builderState = -1;
		this.sp = 0;
		this.spMax = 0;
		this.productSp = 0;
		this.productSpMax = 0;
		this.buildRelaySp = 0;
		this.buildRelaySpMax = 0;
		this.buildTinderSp = 0;
		this.buildTinderSpMax = 0;
		this.relayCount = 0;
		this.tinderCount = 0;
		this.turretState = -1;
		this.turretTargetInShootRange = false;
		this.matter = 0;
		this.matterMax = 0;
		this.matterChange = 0;
		this.energy = 0;
		this.energyMax = 0;
		this.energyChange = 0;
		this.unitState = -1;
		this.relayState = -1;
		this.tinderState = -1;
		this.targetAstroId = 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		this.Reset();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetBriefInfo(SpaceSector _sector, int _astroId, int _enemyId, int _enemyClusterId, int _enemyFormId, int _enemyPortId, int _ruinId)
	{
		// Resets first, so every field this method does not set (level, shields, matter, states
		// and the rest) reads as empty afterwards. The proto comes from the ruins table only for a
		// pit (ruinId > 0) at an astro id above 100, and otherwise from the enemies table by the
		// pool entry's proto id.
		this.Reset();
		this.astroId = _astroId;
		this.enemyId = _enemyId;
		this.enemyClusterId = _enemyClusterId;
		this.enemyFormId = _enemyFormId;
		this.enemyPortId = _enemyPortId;
		this.enemyFormUnitCount = _sector.enemyPool[this.enemyId].formation.unitCount;
		this.isBasePit = (_ruinId > 0);
		this.protoId = _sector.enemyPool[_enemyId].protoId;
		this.modelIndex = _sector.enemyPool[_enemyId].modelIndex;
		if (_astroId > 100 && this.isBasePit)
		{
			this.enemyProto = (LDB.ruins.Select(_ruinId) as EnemyProto);
		}
		else
		{
			this.enemyProto = (LDB.enemies.Select(this.protoId) as EnemyProto);
		}
		this.prefabDesc = _sector.galaxyData.astros[this.astroId].prefabDesc;
		this.hive = _sector.relay.factory.enemySystem.hives[_sector.enemyCursor];
		this.pos = _sector.enemyPool[_enemyId].pos;
		this.hp = _sector.enemyPool[_enemyId].hp;
		this.hpMax = 0;
		// hpMax adds the same amount once for each formation unit, as long as unitCount - 1 is
		// below ESFormationCapacity.capacities.Length; otherwise the loop does not run and hpMax
		// stays 0. Each unit adds HPMax + HPRatio * 10 * HPMax / 100 in integer arithmetic, so 3
		// units with HPMax 200 and HPRatio 5 give 3 * (200 + 100) = 900.
		int num = this.enemyFormUnitCount - 1;
		while (num >= 0 && num < ESFormationCapacity.capacities.Length)
		{
			// The armour index does not depend on the loop counter: it is the pit proto's armour
			// or the formation's armour, plus 12 times the typeTmp entry at intensity * 3 + shield
			// type.
			ESShieldType eshieldType = (ESShieldType)((this.isBasePit ? this.enemyProto.EnemyArmor : _sector.formations.buffer[this.enemyFormId].armor) + ESFormationCapacity.typeTmp[(int)this.enemyProto.EnemyIntensity * 3 + (int)this.enemyProto.EnemyShieldType] * 12);
			this.hpMax += this.enemyProto.HPMax + GameMain.history.enemyArmors[(int)eshieldType].HPRatio * 10 * this.enemyProto.HPMax / 100;
			num--;
		}
	}

	public int astroId;

	public int enemyId;

	public int enemyClusterId;

	public int enemyFormId;

	public int enemyPortId;

	public int enemyFormUnitCount;

	public bool isBasePit;

	public int protoId;

	public int modelIndex;

	public EnemyProto enemyProto;

	public PrefabDesc prefabDesc;

	public EnemyDFHiveSystem hive;

	public UnityEngine.Vector3 pos;

	public int baseId;

	public int level;

	public int exp;

	public int expNext;

	public int turboTicks;

	public int hp;

	public int hpMax;

	public int builderState;

	public int sp;

	public int spMax;

	public int productSp;

	public int productSpMax;

	public int buildRelaySp;

	public int buildRelaySpMax;

	public int buildTinderSp;

	public int buildTinderSpMax;

	public int relayCount;

	public int tinderCount;

	public int turretState;

	public bool turretTargetInShootRange;

	public int matter;

	public int matterMax;

	public int matterChange;

	public int energy;

	public int energyMax;

	public int energyChange;

	public int unitState;

	public int relayState;

	public int tinderState;

	public int targetAstroId;
}
