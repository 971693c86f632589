/*
 * Holds the state and behaviour shared by every statistics plan: a display name with a change
 * event, a warning id, and references to game data that Init sets and Free clears. Init must run
 * before a subclass uses gameData, gameStat or charts. Subclasses extend the OnInit, OnFree,
 * Export and Import hooks. The static helpers build unique and default names for each plan type.
 */
using System;
using System.IO;
using UnityEngine;

public abstract partial class StatPlan
{
	public string name
	{
		get
		{
			// A missing name is shown as "---" but never stored, so _name stays empty until a real
			// name is set.
			if (string.IsNullOrEmpty(this._name))
			{
				return "---";
			}
			return this._name;
		}
		set
		{
			// The comparison uses the getter, so when _name is empty, assigning "---" counts as no
			// change.
			if (this.name == value)
			{
				return;
			}
			// Empty or null names are ignored, which keeps the last real name.
			if (string.IsNullOrEmpty(value))
			{
				return;
			}
			this._name = value;
			// The event fires only after a real change, and is skipped when nobody has subscribed.
			Action action = this.onNameChanged;
			if (action == null)
			{
				return;
			}
			action();
		}
	}

	public virtual string displayName { get; } = "???";

	public virtual string idName { get; } = "???";

	public virtual string abbr { get; } = "STP";

	public virtual Sprite iconSprite { get; } = null;

	public virtual bool valid { get; } = false;

	public void Init(GameData _gameData)
	{
		this.gameData = _gameData;
		this.gameStat = _gameData.gameStat;
		this.charts = _gameData.statistics.charts;
		// The shared fields are set before the subclass hook so OnInit can already use them.
		this.OnInit();
	}

	public void Free()
	{
		// The subclass hook runs before the shared references are cleared, so it can still reach
		// them.
		this.OnFree();
		this.gameData = null;
		this.gameStat = null;
		this.charts = null;
		this.onAbbrChanged = null;
		this.onNameChanged = null;
	}

	public virtual void OnInit()
	{
	}

	public virtual void OnFree()
	{
	}

	public virtual void ResetStatData()
	{
	}

	public virtual void GameTick()
	{
	}

	public virtual void Export(BinaryWriter w)
	{
		// Writes a version int, then the name, then warningId; Import reads them in that order and
		// discards the version.
		w.Write(StatPlan.version);
		w.Write(this.name);
		w.Write(this.warningId);
	}

	public virtual void Import(BinaryReader r)
	{
		r.ReadInt32();
		// This goes through the setter, so an empty saved name leaves the current one and a
		// changed one fires onNameChanged.
		this.name = r.ReadString();
		this.warningId = r.ReadInt32();
	}

	public virtual bool TrackingTarget()
	{
		return false;
	}

	public void Rename(ref string newName)
	{
		int num = 0;
		string text = newName;
		// Appends an increasing suffix until typeMapping no longer finds the name: if "Plan" and
		// "Plan(1)" exist, newName ends as "Plan(2)".
		while (StatPlan.typeMapping.Exists(newName))
		{
			num++;
			newName = text + "(" + num.ToString() + ")";
		}
	}

	public static string GetDefaultName(StatPlan statPlan)
	{
		return StatPlan.GetDefaultName(statPlan.type, 0);
	}

	public static string GetDefaultName(EStatPlanType type, int arg0 = 0)
	{
		switch (type)
		{
		case EStatPlanType.Minimal:
			return StatPlan.StatPlanNameMinimal.Trim();
		case EStatPlanType.Production:
			// For production plans, -1 and 0 through 6 map to fixed names; any other value gives
			// the single-plan name with the number in brackets, such as arg0 = 12 giving "<single
			// name>(12)".
			switch (arg0)
			{
			case -1:
				return StatPlan.ProductionStatPlanNameAllGalaxy.Trim();
			case 0:
				return StatPlan.ProductionStatPlanNameLocalPlanet.Trim();
			case 1:
				return StatPlan.ProductionStatPlanName1Min.Trim();
			case 2:
				return StatPlan.ProductionStatPlanName10Min.Trim();
			case 3:
				return StatPlan.ProductionStatPlanName1Hour.Trim();
			case 4:
				return StatPlan.ProductionStatPlanName10Hour.Trim();
			case 5:
				return StatPlan.ProductionStatPlanName100Hour.Trim();
			case 6:
				return StatPlan.ProductionStatPlanNameLevelTotal.Trim();
			default:
				return string.Concat(new object[]
				{
					StatPlan.ProductionStatPlanNameSingle.Trim(),
					"(",
					arg0,
					")"
				});
			}
		case EStatPlanType.Builds:
		{
			if (arg0 == -2)
			{
				return StatPlan.BuildsStatPlanNamePlayer.Trim();
			}
			// When none of the bits covered by the mask are set, arg0 is shown as a raw number;
			// otherwise ParseTool turns it into an astro id and the planet's display name is
			// shown.
			if ((arg0 & -67108864) == 0)
			{
				return StatPlan.BuildsStatPlanNameSingle.Trim() + "(" + arg0.ToString() + ")";
			}
			int astroId = ParseTool.TranslateIntKeep((long)arg0, 2U, 12U);
			return StatPlan.BuildsStatPlanNameSingle.Trim() + "(" + new PlanetId(astroId).displayName + ")";
		}
		case EStatPlanType.Vein:
		{
			if (arg0 == 0)
			{
				return StatPlan.VeinGroupStatPlanName.Trim();
			}
			// A nonzero arg0 is looked up as an item id, and the raw number is used only when no
			// item matches.
			ItemProto itemProto = LDB.items.Select(arg0);
			if (itemProto != null)
			{
				return itemProto.name.Trim();
			}
			return StatPlan.VeinGroupStatPlanName.Trim() + "(" + arg0.ToString() + ")";
		}
		case EStatPlanType.Storage:
			if (arg0 == 0)
			{
				return StatPlan.StorageStatPlanName.Trim();
			}
			return StatPlan.StorageStatPlanName.Trim() + "(" + arg0.ToString() + ")";
		case EStatPlanType.Tech:
			return StatPlan.TechStatPlanName.Trim();
		default:
			return "Unknown";
		}
	}

	public int id;

	public EStatPlanType type;

	public int warningId;

	private string _name;

	public GameData gameData;

	public GameStatData gameStat;

	public CustomCharts charts;

	public Action onNameChanged;

	public Action onAbbrChanged;

	public const int kProductionStat_Player = -2;

	public const int kProductionStat_AllGalaxy = -1;

	public const int kProductionStat_LocalPlanet = 0;

	public const int kProductionStat_OneMin = 0;

	public const int kProductionStat_TenMin = 1;

	public const int kProductionStat_OneHour = 2;

	public const int kProductionStat_TenHours = 3;

	public const int kProductionStat_HundredHours = 4;

	public const int kProductionStat_LevelTotal = 5;

	public static TypeMapping<StatPlan> typeMapping;

	public const int version = 0;

	/// <summary>
	/// Whether the plan is in use; a plan left in a pool slot after removal is not.
	/// </summary>
	public bool active;

	/// <summary>
	/// The filters the plan was created with; CreateOrFind matches them.
	/// </summary>
	public int[] filters;

	public ushort hotnessCount;

	public int pinToTopPriority;

	public EStatPlanType Type
	{
		get
		{
			return this.type;
		}
	}

	/// <summary>
	/// Fills typeMapping from the [Generic] attribute of every StatPlan type, once.
	/// </summary>
	public static void EnsureTypeMapping()
	{
		if (StatPlan.typeMapping != null)
		{
			return;
		}
		TypeMapping<StatPlan> mapping = new TypeMapping<StatPlan>();
		mapping.asm = typeof(StatPlan).Assembly;
		foreach (Type t in mapping.asm.GetTypes())
		{
			if (t.IsAbstract || !typeof(StatPlan).IsAssignableFrom(t))
			{
				continue;
			}
			GenericAttribute attribute = (GenericAttribute)Attribute.GetCustomAttribute(t, typeof(GenericAttribute));
			if (attribute != null)
			{
				mapping.Register(t, attribute.type, attribute.name);
			}
		}
		StatPlan.typeMapping = mapping;
	}

	public static string StatPlanNameMinimal = "Minimal";

	public static string ProductionStatPlanNameAllGalaxy = "All galaxy production";

	public static string ProductionStatPlanNameLocalPlanet = "Local planet production";

	public static string ProductionStatPlanName1Min = "Production (1 min)";

	public static string ProductionStatPlanName10Min = "Production (10 min)";

	public static string ProductionStatPlanName1Hour = "Production (1 hour)";

	public static string ProductionStatPlanName10Hour = "Production (10 hours)";

	public static string ProductionStatPlanName100Hour = "Production (100 hours)";

	public static string ProductionStatPlanNameLevelTotal = "Production (total)";

	public static string ProductionStatPlanNameSingle = "Production";

	public static string BuildsStatPlanNamePlayer = "Player builds";

	public static string BuildsStatPlanNameSingle = "Builds";

	public static string VeinGroupStatPlanName = "Vein group";

	public static string StorageStatPlanName = "Storage";

	public static string TechStatPlanName = "Research";

	// A plan reference tests true while it is set.
	public static implicit operator bool(StatPlan statPlan)
	{
		return (object)statPlan != null;
	}

	public void SetStatPlanName(string newName)
	{
		this.name = newName;
	}

	/// <summary>
	/// The charts of the dashboard pages and the watch layout that draw this plan.
	/// </summary>
	public int SafeGetChildCount()
	{
		if (this.charts == null)
		{
			return 0;
		}
		int count = 0;
		foreach (DashboardPage page in this.charts.dashboardLayout.pages)
		{
			if (page != null)
			{
				count += page.chartDatas.FindAll((ChartData c) => c.statPlanId == this.id).Count;
			}
		}
		return count + this.charts.watchLayout.chartDatas.FindAll((ChartData c) => c.statPlanId == this.id).Count;
	}

	/// <summary>
	/// A chart of this plan at the cell given, on the dashboard page in view.
	/// </summary>
	public ChartData CreateNewGraph(Vec2i pos, StatPlan refPlan)
	{
		DashboardPage page = this.charts.dashboardLayout.pages[this.charts.currentView.pageIndex];
		UnityEngine.Vector2Int cell = pos;
		return page.AddChart(this, ref cell, ChartPresetsDB.GetDefaultCreatePresetIndex(this.type));
	}
}
