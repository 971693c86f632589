/*
 * The prototype database: each set is loaded from its resource under Prototypes/ on first use, and
 * its ID index is built once it is loaded (the stand-in has no deserialization callback).
 */
using UnityEngine;

public static class LDB
{
	private static ItemProtoSet _items;

	private static RecipeProtoSet _recipes;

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

	private static S LoadSet<S, T>(string path) where S : ProtoSet<T> where T : Proto
	{
		S set = Resources.Load<S>(path);
		if (set == null)
		{
			Debug.LogError("Proto set not found: " + path);
			set = ScriptableObject.CreateInstance<S>();
		}
		set.OnAfterDeserialize();
		return set;
	}
}
