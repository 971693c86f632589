/*
 * Declares a recipe-weight struct and the item-result and path-item-weight classes. It also holds
 * Inspector ids, a list of result strings, three int fields kept under their own names, and
 * references to game data, a factory and its pools. Two int-keyed dictionaries hold cached results
 * and path lookups.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class TestProductionForecast : MonoBehaviour
{
    /// <summary>
    /// RecipeWeight is a struct, so each copy of it is an independent value.
    /// </summary>
    public struct RecipeWeight
    {
        public int recipeId;
        public int weight;
    }

    public class ItemResult
    {
        /// <summary>
        /// data is not initialized, so it is null on a new ItemResult until it is assigned.
        /// </summary>
        public Dictionary<int, PathItemWeight> data;
        public int totalWeight;
    }

    public class PathItemWeight
    {
        public int weight;
        public bool weightLocked;
    }

    public int pathId;
    public int assemId;
    public bool guess;
    public List<string> itemsResult;

    /// <summary>
    /// These three fields default to 6002, 6001 and 6001, so the last two start out equal.
    /// </summary>
    public int 传送带标记的物品 = 6002;
    public int 传送带中间或开头可能会输入的物品 = 6001;
    public int 传送带上有的物品 = 6001;

    public GameData gameData;
    public PlanetFactory factory;
    public CargoPath[] pathPool;
    public BeltComponent[] beltPool;
    public Cargo[] cargoPool;
    public SignData[] signPool;
    public EntityData[] entityPool;
    public PrebuildData[] prebuildPool;

    /// <summary>
    /// Both dictionaries are created empty. Unity does not serialize Dictionary fields, so their
    /// contents exist only at runtime.
    /// </summary>
    public Dictionary<int, ItemResult> caculatedResults = new Dictionary<int, ItemResult>();
    public Dictionary<int, int> pathToObjTable = new Dictionary<int, int>();
}
