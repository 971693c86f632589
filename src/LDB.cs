/*
 * The prototype database: each set is loaded from its resource under Prototypes/ on first use, and
 * its ID index is built once it is loaded (the stand-in has no deserialization callback).
 */
using UnityEngine;

public static class LDB
{
	/// <summary>
	/// Each cached set stays null until its property is first read. After that, the same instance
	/// is returned for the rest of the run.
	/// </summary>
	private static ItemProtoSet _items;

	private static RecipeProtoSet _recipes;

	private static TechProtoSet _techs;

	private static EnemyProtoSet _enemies;

	private static VeinProtoSet _veins;

	private static EnemyProtoSet _ruins;

	// The models of the effects (a corpse, an explosion), by id.
	public static ModelProtoSet _effectModels;

	// Hides a string of the game: decodes nothing and answers its two numbers as they are.
	public static string _checkstatus(int a, int b)
	{
		// Joins the two numbers with a colon: (3, 14) gives "3:14".
		return a.ToString() + ":" + b.ToString();
	}

	public static ItemProtoSet items
	{
		get
		{
			if (LDB._items == null)
			{
				LDB._items = LDB.LoadSet<ItemProtoSet, ItemProto>("Prototypes/ItemProtoSet");
			}
			return LDB._items;
		}
	}

	public static RecipeProtoSet recipes
	{
		get
		{
			if (LDB._recipes == null)
			{
				LDB._recipes = LDB.LoadSet<RecipeProtoSet, RecipeProto>("Prototypes/RecipeProtoSet");
			}
			return LDB._recipes;
		}
	}

	public static TechProtoSet techs
	{
		get
		{
			if (LDB._techs == null)
			{
				LDB._techs = LDB.LoadSet<TechProtoSet, TechProto>("Prototypes/TechProtoSet");
			}
			return LDB._techs;
		}
	}

	public static VeinProtoSet veins
	{
		get
		{
			if (LDB._veins == null)
			{
				LDB._veins = LDB.LoadSet<VeinProtoSet, VeinProto>("Prototypes/VeinProtoSet");
			}
			return LDB._veins;
		}
	}

	private static ThemeProtoSet _themes;

	private static VegeProtoSet _veges;

	public static ThemeProtoSet themes
	{
		get
		{
			if (LDB._themes == null)
			{
				LDB._themes = LDB.LoadSet<ThemeProtoSet, ThemeProto>("Prototypes/ThemeProtoSet");
			}
			return LDB._themes;
		}
	}

	public static VegeProtoSet veges
	{
		get
		{
			if (LDB._veges == null)
			{
				LDB._veges = LDB.LoadSet<VegeProtoSet, VegeProto>("Prototypes/VegeProtoSet");
			}
			return LDB._veges;
		}
	}

	public static EnemyProtoSet enemies
	{
		get
		{
			if (LDB._enemies == null)
			{
				LDB._enemies = LDB.LoadSet<EnemyProtoSet, EnemyProto>("Prototypes/EnemyProtoSet");
			}
			return LDB._enemies;
		}
	}

	/// <summary>
	/// Ruins share the enemy set type and proto but load from their own resource. They are
	/// therefore a separate instance from enemies.
	/// </summary>
	public static EnemyProtoSet ruins
	{
		get
		{
			if (LDB._ruins == null)
			{
				LDB._ruins = LDB.LoadSet<EnemyProtoSet, EnemyProto>("Prototypes/RuinProtoSet");
			}
			return LDB._ruins;
		}
	}

	private static ModelProtoSet _models;

	public static ModelProtoSet models
	{
		get
		{
			if (LDB._models == null)
			{
				LDB._models = LDB.LoadSet<ModelProtoSet, ModelProto>("Prototypes/ModelProtoSet");
			}
			return LDB._models;
		}
	}

	private static SignalProtoSet _signals;

	public static SignalProtoSet signals
	{
		get
		{
			if (LDB._signals == null)
			{
				LDB._signals = LDB.LoadSet<SignalProtoSet, SignalProto>("Prototypes/SignalProtoSet");
			}
			return LDB._signals;
		}
	}

	private static TutorialProtoSet _tutorials;

	public static TutorialProtoSet tutorials
	{
		get
		{
			if (LDB._tutorials == null)
			{
				LDB._tutorials = LDB.LoadSet<TutorialProtoSet, TutorialProto>("Prototypes/TutorialProtoSet");
			}
			return LDB._tutorials;
		}
	}

	private static TutorialCategoryProtoSet _tutorialCategories;

	public static TutorialCategoryProtoSet tutorialCategories
	{
		get
		{
			if (LDB._tutorialCategories == null)
			{
				LDB._tutorialCategories = LDB.LoadSet<TutorialCategoryProtoSet, TutorialCategoryProto>("Prototypes/TutorialCategoryProtoSet");
			}
			return LDB._tutorialCategories;
		}
	}

	private static AchievementProtoSet _achievements;

	public static AchievementProtoSet achievements
	{
		get
		{
			if (LDB._achievements == null)
			{
				LDB._achievements = LDB.LoadSet<AchievementProtoSet, AchievementProto>("Prototypes/AchievementProtoSet");
			}
			return LDB._achievements;
		}
	}

	private static MilestoneProtoSet _milestones;

	public static MilestoneProtoSet milestones
	{
		get
		{
			if (LDB._milestones == null)
			{
				LDB._milestones = LDB.LoadSet<MilestoneProtoSet, MilestoneProto>("Prototypes/MilestoneProtoSet");
			}
			return LDB._milestones;
		}
	}

	private static AdvisorTipProtoSet _advisorTips;

	public static AdvisorTipProtoSet advisorTips
	{
		get
		{
			if (LDB._advisorTips == null)
			{
				LDB._advisorTips = LDB.LoadSet<AdvisorTipProtoSet, AdvisorTipProto>("Prototypes/AdvisorTipProtoSet");
			}
			return LDB._advisorTips;
		}
	}

	/// <summary>
	/// Loads one set by its resource path. Every set property goes through here, and because each
	/// property caches the result, a set is loaded and indexed only on its first read.
	/// </summary>
	private static S LoadSet<S, T>(string path) where S : ProtoSet<T> where T : Proto
	{
		S set = Resources.Load<S>(path);
		// A missing resource is logged and replaced by an empty instance, so callers get an object
		// instead of null. The property caches that empty set as if it had loaded.
		if (set == null)
		{
			Debug.LogError("Proto set not found: " + path);
			set = ScriptableObject.CreateInstance<S>();
		}
		// For the item set this runs ItemProtoSet's override, so itemContainer and each building's
		// PrefabDesc are ready before the set is handed out.
		set.OnAfterDeserialize();
		return set;
	}

	/// <summary>
	/// protoItem and buildings both return items, so they share one instance and trigger the same
	/// lazy load.
	/// </summary>
	public static ItemProtoSet protoItem => LDB.items;

	// The buildings are items: their protos are in the item set.
	public static ItemProtoSet buildings => LDB.items;

	// The keys that close a window.
	public static LDB.InputSystem inputSystem = new LDB.InputSystem();

	public class InputSystem
	{
		/// <summary>
		/// escape takes VFInput.escape when the InputSystem instance is made. back and cancel are
		/// built with an empty key list.
		/// </summary>
		public VFInput.KeyState escape = VFInput.escape;
		public VFInput.KeyState back = new VFInput.KeyState(new KeyCode[0]);
		public VFInput.KeyState cancel = new VFInput.KeyState(new KeyCode[0]);
	}

	// The proto of that kind and id, none when the kind's set has none.
	public static Proto _protoByID(EProto type, int id)
	{
		// Only the Building, Recipe and Item kinds are looked up. Every other kind answers null.
		switch (type)
		{
			case EProto.Building:
				// A building is an item with CanBuild set. An item ID that is not buildable
				// answers null here, though the Item case returns it.
				ItemProto building = LDB.items.Select(id);
				return (building != null && building.CanBuild) ? building : null;
			case EProto.Recipe:
				return LDB.recipes.Select(id);
			case EProto.Item:
				return LDB.items.Select(id);
			default:
				return null;
		}
	}

	// The models of the buildings, by model index.
	public static ProtoTable _buildModels = new ProtoTable(null);

	// The highest id of a building.
	public static int _buildRangeMax
	{
		get
		{
			// Scans every item on each read, with nothing cached. If no item is buildable, or the
			// buildable IDs are all negative, the answer stays 0.
			int max = 0;
			foreach (ItemProto item in LDB.items.dataArray)
			{
				if (item.CanBuild && item.ID > max)
				{
					max = item.ID;
				}
			}
			return max;
		}
	}
}
