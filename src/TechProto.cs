/*
 * Holds one research technology and derives values from it: translated texts, a lazily cached
 * icon, names with levels, the hash cost at a requested level, the tree page for an ID, and the
 * text for an unlocked function. Preload2 fills unlockNeedItemArray from the parallel item arrays,
 * then walks prerequisites through RescurCalcUnlockNeedItems, which calls GenPropertyOverrideItems
 * on each tech it reaches. Lower levels of a tech are found at ID - 1. Preload2 reads LDB.items
 * and Configs.builtin, so both must be loaded before it runs.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;

[Serializable]
public class TechProto : Proto
{
    [NonSerialized]
    public TechProto[] preTechArray;

    [NonSerialized]
    public TechProto[] postTechArray;

    [NonSerialized]
    public RecipeProto[] unlockRecipeArray;

    [NonSerialized]
    public ItemProto[] itemArray;

    /// <summary>
    /// Filled by Preload2: research item entries come first, then the AddItems entries from index
    /// ItemPoints.Length onward.
    /// </summary>
    [NonSerialized]
    public IDCNT[] unlockNeedItemArray;
    /// <summary>
    /// Built by Preload2 or by GenPropertyOverrideItems; when GenPropertyOverrideItems builds it,
    /// the same item ID can appear more than once.
    /// </summary>
    [NonSerialized]
    public IDCNT[] PropertyOverrideItemArray;

    public string Desc;

    public string Conclusion;

    public bool Published;

    public bool IsHiddenTech;

    public bool IsObsolete;

    public int[] PreItem;

    /// <summary>
    /// A value above 1 sends GenPropertyOverrideItems and RescurCalcUnlockNeedItems to the previous
    /// level at ID - 1; GetHashNeeded also divides by it.
    /// </summary>
    public int Level;

    public int MaxLevel;

    public int LevelCoef1;

    public int LevelCoef2;

    public string IconPath;

    public bool IsLabTech;

    /// <summary>
    /// RescurCalcUnlockNeedItems walks these IDs recursively, so they must form no cycle.
    /// </summary>
    public int[] PreTechs;

    public int[] PreTechsImplicit;

    public bool PreTechsMax;

    /// <summary>
    /// Items pairs with ItemPoints by index, PropertyOverrideItems with PropertyItemCounts, and
    /// AddItems with AddItemCounts, so each pair must have matching lengths.
    /// </summary>
    public int[] Items;
    public int[] ItemPoints;
    public int[] PropertyOverrideItems;
    public int[] PropertyItemCounts;

    public long HashNeeded;

    public int[] UnlockRecipes;

    public int[] UnlockFunctions;

    /// <summary>
    /// UnlockFunctionText reads indices 0 to 2, so this needs at least three entries unless the ID
    /// is 2305 to 2307.
    /// </summary>
    public double[] UnlockValues;
    public int[] AddItems;
    public int[] AddItemCounts;

    public Vector2 Position;

    private string _desc;

    private string _conclusion;

    public Sprite _iconSprite;

    public const int kMaxProtoId = 12000;

    public const int kPointPerItem = 3600;

    /// <summary>
    /// This and kPointF equal 1 / kPointPerItem, that is 1/3600, in double and float precision.
    /// </summary>
    public const double kPointLF = 0.0002777777777777778;

    public const float kPointF = 0.00027777778f;

    public const int kDiditalAnalogTechId = 1901;

    public const int INFINITE_MINE_TECH_ID = 3606;

    public const double MINING_COST_CRITICAL_POINT = 3.4E-11;

    /// <summary>
    /// Preload2 takes its early-return branch for IDs in this list.
    /// </summary>
    public static int[] matrixIds = new int[18]
    {
        6001, 6002, 6003, 6004, 6005, 6006, 6007, 6008, 6009, 6010,
        6011, 6012, 6013, 6014, 6015, 6019, 6020, 6021
    };

    public string description
    {
        get
        {
            return _desc;
        }
        set
        {
            _desc = value;
        }
    }

    public string conclusion
    {
        get
        {
            return _conclusion;
        }
        set
        {
            _conclusion = value;
        }
    }

    /// <summary>
    /// Writes into the caller's sb and also returns a string, and what each holds depends on the
    /// case. For IDs 2305 to 2307, sb gets "10000/" while only the translated "1 s" is returned, so
    /// the caller needs both. Otherwise the result is sb.ToString(), which keeps anything sb held
    /// before the call.
    /// </summary>
    public string UnlockFunctionText(StringBuilder sb)
    {
        switch (ID)
        {
            case 2305:
            case 2306:
            case 2307:
                sb.Append("10000");
                sb.Append("/");
                return "1 " + Localization.Translate("s");
            default:
                // When all three values are zero, sb is left unchanged and a fixed untranslated
                // message is returned.
                if (UnlockValues[0] == 0 && UnlockValues[1] == 0 && UnlockValues[2] == 0)
                {
                    return "不支持该功能,请联系管理员";
                }
                if (UnlockValues[0] != 0)
                {
                    // "0.#" keeps at most one decimal, so 1.5 stays "1.5" and 2.0 becomes "2".
                    sb.Append(UnlockValues[0].ToString("0.#"));
                }
                if (UnlockValues[2] != 0)
                {
                    sb.Append("/");
                    // The ?. means an item ID with no entry passes null to Translate instead of
                    // throwing at .name.
                    sb.Append(Localization.Translate(LDB.items.Select((int)UnlockValues[2])?.name));
                }
                // Zero or a negative value in slot 1 ends the text after the amount and the item
                // name.
                if (UnlockValues[1] <= 0)
                {
                    return sb.ToString();
                }
                sb.Append(" ");
                string text = UnlockValues[1].ToString("0.#");
                // The "s" suffix is added only when an item is named. For example, {2, 30, id}
                // gives "2/<item> " plus the translated "30s", and {2, 30, 0} gives "2 " plus the
                // translated "30".
                if (UnlockValues[2] > 0)
                {
                    text += "s";
                }
                sb.Append(Localization.Translate(text));
                return sb.ToString();
        }
    }

    public string nameAndLevel
    {
        get
        {
            if (Level > 1)
            {
                return name + " lv." + Level;
            }
            return name;
        }
    }

    public string nameAndMaxLevel
    {
        get
        {
            if (MaxLevel > 1)
            {
                return name + " lv." + MaxLevel;
            }
            return name;
        }
    }

    /// <summary>
    /// Starting from HashNeeded, applies num = round(LevelCoef1 * num / Level + LevelCoef2)
    /// levelRequest times, with Level as a fixed divisor. For example, HashNeeded 1000, LevelCoef1
    /// 2, LevelCoef2 100 and Level 1 give 2100, then 4300 for a levelRequest of 2. A levelRequest
    /// of zero or less returns HashNeeded.
    /// </summary>
    public long GetHashNeeded(int levelRequest)
    {
        // This check also keeps the loop from dividing by zero when Level is 0.
        if (Level < 1)
        {
            return HashNeeded;
        }
        long num = HashNeeded;
        for (int i = 0; i < levelRequest; i++)
        {
            num = (long)Math.Round(LevelCoef1 * (double)num / Level + LevelCoef2);
        }
        return num;
    }

    public Sprite iconSprite
    {
        get
        {
            Sprite result;
            // The sprite is cached after the first successful load; a missing or destroyed sprite
            // counts as null under Unity's ==, so it is loaded again.
            if ((result = _iconSprite) == null)
            {
                Sprite sprite2 = (_iconSprite = Resources.Load<Sprite>(IconPath));
                result = sprite2;
            }
            return result;
        }
    }

    /// <summary>
    /// Tests ID ranges in order and returns -1 when none match. The order settles overlaps: 3601
    /// matches the page-14 list first, so only 3602 to 3606 reach page 15.
    /// </summary>
    public int page
    {
        get
        {
            int result = -1;
            if (ID >= 1000 && ID <= 1160)
            {
                // Every 40 IDs make one page. 1045 gives (1045 - 1001) / 40 = 1, 1160 gives 3, and
                // 1000 gives -1 / 40, which integer division truncates to 0.
                result = (ID - 1001) / 40;
            }
            else if (ID >= 1161 && ID <= 1165)
            {
                result = 4;
            }
            else if (ID >= 1201 && ID <= 1204)
            {
                result = 5;
            }
            else if (ID >= 3101 && ID <= 3102)
            {
                result = 7;
            }
            else if (ID >= 3201 && ID <= 3203)
            {
                result = 8;
            }
            else if (ID >= 3501 && ID <= 3503)
            {
                result = 9;
            }
            else if (ID >= 5001 && ID <= 5008)
            {
                result = 10;
            }
            else if (ID >= 1205 && ID <= 1299)
            {
                result = 11;
            }
            else if (ID == 3505)
            {
                result = 12;
            }
            else if (ID >= 3301 && ID <= 3399)
            {
                result = 13;
            }
            else if (ID == 5901 || ID == 5902 || ID == 3401 || ID == 3601 || ID == 5211)
            {
                result = 14;
            }
            else if (ID >= 3601 && ID <= 3606)
            {
                result = 15;
            }
            else if (ID >= 3901 && ID <= 3902)
            {
                result = 16;
            }
            else if (ID >= 1301 && ID <= 1399)
            {
                result = 17;
            }
            else if (ID >= 2101 && ID <= 2115)
            {
                result = 18;
            }
            else if (ID == 2120 || ID == 2121 || ID == 2130 || ID == 2131 || ID == 2132)
            {
                result = 19;
            }
            else if (ID >= 2201 && ID <= 2214)
            {
                result = 20;
            }
            else if (ID >= 2401 && ID <= 2404)
            {
                result = 21;
            }
            else if (ID >= 2501 && ID <= 2509)
            {
                result = 22;
            }
            else if (ID >= 2301 && ID <= 2304)
            {
                result = 23;
            }
            else if (ID >= 3001 && ID <= 3005)
            {
                result = 24;
            }
            else if (ID >= 3801 && ID <= 3804)
            {
                result = 25;
            }
            else if (ID >= 5051 && ID <= 5052)
            {
                result = 26;
            }
            else if (ID == 3407 || ID == 5401 || ID == 6001 || ID == 6002 || ID == 6006 || ID == 6007 || ID == 6009 || ID == 6010 || ID == 6013 || ID == 3502 || ID == 2509)
            {
                result = 30;
            }
            return result;
        }
    }

    /// <summary>
    /// description and conclusion stay null until this runs or their setters are called.
    /// </summary>
    public void RefreshTranslation()
    {
        description = Localization.Translate(Desc);
        conclusion = Localization.Translate(Conclusion);
    }

    /// <summary>
    /// Replaces any cached sprite, so later iconSprite reads skip the load.
    /// </summary>
    public void Preload()
    {
        _iconSprite = Resources.Load<Sprite>(IconPath);
    }

    /// <summary>
    /// ItemPoints, Items, AddItems, AddItemCounts and PropertyOverrideItems must all be non-null;
    /// the unlockNeedItemArray allocation alone reads two of them.
    /// </summary>
    public void Preload2()
    {
        unlockNeedItemArray = new IDCNT[ItemPoints.Length + AddItems.Length];
        int[] array;
        // IDs in matrixIds return from inside this branch, so the AddItems copy and the
        // PropertyOverrideItemArray fill below never run for them.
        if (matrixIds.Contains(base.ID))
        {
            for (int i = 0; i < ItemPoints.Length; i++)
            {
                unlockNeedItemArray[i].id = Items[i];
                unlockNeedItemArray[i].count = checked(ItemPoints[i] * 5208100);
            }
            array = new int[LDB.items.dataArray.Length + 1];
            for (int i = 0; i < unlockNeedItemArray.Length; i++)
            {
                array[unlockNeedItemArray[i].id] += unlockNeedItemArray[i].count;
                if (base.ID != 3301)
                {
                    RescurCalcUnlockNeedItems(this, array, array);
                }
            }
            return;
        }
        // The count is ItemPoints[i] * 5208100 in checked arithmetic, so ItemPoints[i] of 413 or
        // more (5208100 * 413 = 2,150,945,300 > int.MaxValue) throws OverflowException instead of
        // wrapping.
        for (int i = 0; i < ItemPoints.Length; i++)
        {
            unlockNeedItemArray[i].id = Items[i];
            unlockNeedItemArray[i].count = checked(ItemPoints[i] * 5208100);

            array = new int[LDB.items.dataArray.Length + 1];
            array[unlockNeedItemArray[i].id] = Items[i];

            checked
            {
                // The walk calls GenPropertyOverrideItems on every prerequisite it reaches, which
                // merges this tech's override counts into theirs.
                RescurCalcUnlockNeedItems(this, array, array);
            }
        }
        for (int i = 0; i < AddItems.Length; i++)
        {
            unlockNeedItemArray[ItemPoints.Length + i].id = AddItems[i];
            unlockNeedItemArray[ItemPoints.Length + i].count = AddItemCounts[i];
        }
        // This copy overwrites any array GenPropertyOverrideItems built for this tech earlier; a
        // tech with no override items of its own keeps whatever array it already had.
        if (PropertyOverrideItems.Length > 0)
        {
            PropertyOverrideItemArray = new IDCNT[PropertyOverrideItems.Length];
            for (int i = 0; i < PropertyOverrideItems.Length; i++)
            {
                PropertyOverrideItemArray[i].id = PropertyOverrideItems[i];
                PropertyOverrideItemArray[i].count = PropertyItemCounts[i];
            }
        }
    }

    /// <summary>
    /// Walks proto's prerequisites depth first. For each entry in PreTechs it merges proto's
    /// override counts into that tech, adds that tech's ItemPoints into itemDic at the matching
    /// Items IDs, and recurses; a Level above 1 also recurses into ID - 1. A prerequisite reachable
    /// by two paths is visited and added once per path.
    /// </summary>
    public void RescurCalcUnlockNeedItems(TechProto proto, int[] alreadyCal, int[] itemDic)
    {
        if (proto.PreTechs != null && proto.PreTechs.Length > 0)
        {
            int[] preTechs = proto.PreTechs;
            checked
            {
                foreach (int techId in preTechs)
                {
                    TechProto techProto = Configs.builtin.TechProto(techId);
                    techProto.GenPropertyOverrideItems(proto);
                    for (int j = 0; j < techProto.ItemPoints.Length; j++)
                    {
                        // checked makes an overflowing sum throw OverflowException instead of
                        // wrapping, and an Items ID at or beyond itemDic.Length throws
                        // IndexOutOfRangeException.
                        itemDic[techProto.Items[j]] += techProto.ItemPoints[j];
                    }
                    RescurCalcUnlockNeedItems(techProto, alreadyCal, itemDic);
                }
            }
        }
        if (proto.Level > 1)
        {
            checked
            {
                RescurCalcUnlockNeedItems(Configs.builtin.TechProto(proto.ID - 1), alreadyCal, itemDic);
            }
        }
    }

    /// <summary>
    /// Rebuilds this tech's array from its own override items, raising each count by proto's count
    /// for the same ID, then appends the previous level's array, which is first rebuilt against the
    /// same proto. For example, own {A:2, B:1}, proto {A:3} and a previous level owning {A:1} give
    /// {A:5, B:1, A:4}, with ID A kept twice. Array.IndexOf throws when proto.PropertyOverrideItems
    /// is null.
    /// </summary>
    public void GenPropertyOverrideItems(TechProto proto)
    {
        int num = PropertyOverrideItems.Length;
        IDCNT[] array = null;
        // The recursion continues down the ID - 1 chain while each previous entry has Level above
        // 1, and a missing entry just adds nothing.
        if (Level > 1)
        {
            TechProto proto2 = Configs.builtin.TechProto(ID - 1);
            if (proto2 != null)
            {
                proto2.GenPropertyOverrideItems(proto);
                array = proto2.PropertyOverrideItemArray;
                if (array != null)
                {
                    num += array.Length;
                }
            }
        }
        PropertyOverrideItemArray = new IDCNT[num];
        int num2 = 0;
        int[] propertyOverrideItems = PropertyOverrideItems;
        for (int i = 0; i < propertyOverrideItems.Length; i++)
        {
            int num3 = propertyOverrideItems[i];
            int count = PropertyItemCounts[i];
            int num4 = Array.IndexOf(proto.PropertyOverrideItems, num3);
            if (num4 >= 0)
            {
                count += proto.PropertyItemCounts[num4];
            }
            PropertyOverrideItemArray[num2].id = num3;
            PropertyOverrideItemArray[num2].count = count;
            num2++;
        }
        if (array != null)
        {
            for (int j = 0; j < array.Length; j++)
            {
                PropertyOverrideItemArray[num2] = array[j];
                num2++;
            }
        }
    }

    // The time one level of the tech takes to research.
    public int TimeSpend;
}
