/*
 * Checks and rebuilds one proto table chosen by protoType. OnInit builds the table, CheckProto
 * validates each entry and rebuilds ids and look-ups, and OnFree releases the table, so OnInit
 * must run before CheckProto. protoType picks the table kind and also offsets the invalid-data
 * abnormality id, so registration and unregistration must see the same value. Recipe entries are
 * checked for matching array lengths and for needing more inputs than any recipe of their machine
 * type. For the building table the model look-ups are then re-registered.
 */
using System.Runtime.CompilerServices;

public class ABN_ProtoData : AbnormalityDeterminator {
    /// <summary>
    /// 1 selects buildings, 2 recipes and 3 items; any other value gives a plain ProtoTable.
    /// </summary>
    public int protoType;
    public ProtoTable protoTable;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool OnInit() {
        switch(protoType) {
            case 1:
                protoTable = new BuildingProtoTable(GameMain.data);
                break;
            case 2:
                protoTable = new RecipeProtoTable(GameMain.data);
                break;
            case 3:
                protoTable = new ItemProtoTable(GameMain.data);
                break;
            default:
                protoTable = new ProtoTable(GameMain.data);
                break;
        }

        return base.OnInit(); 
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnFree()  {
        protoTable.Free();
        base.OnFree();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnRegEvent() {
        Register(EAbnormality.ProtoDataNotCachedByID, "Proto Data Not Cached By ID", "Id been set to -1 or Level/ItemId is not been right setuped.");
        // The id is offset by protoType, so each table kind gets its own entry; for example,
        // protoType 2 registers ProtoDataInvalid + 2.
        Register((EAbnormality)((int)EAbnormality.ProtoDataInvalid + protoType), "Proto Data Not Valid", "Has Null or Empty Proto found. protoType=" + protoType);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnUnregEvent() {
        Unregister(EAbnormality.ProtoDataNotCachedByID);
        Unregister((EAbnormality)((int)EAbnormality.ProtoDataInvalid + protoType));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CheckProto() {
        // fill id of protos
        for(int i = 0;i < protoTable.protoCount;i++) {
            // Ids follow list position from 1, so the entry at index 0 gets id 1 and the entry at
            // index 4 gets id 5.
            if(protoTable.protoList[i].ID != i + 1)
                protoTable.protoList[i].ID = i + 1; // fill out this
            if(protoTable.protoList[i] is RecipeProto recipeVal && recipeVal.Items.Length != recipeVal.ItemCounts.Length)
                Error(EAbnormality.RecipeInputError, protoTable.protoList[i].name);
            if(protoTable.protoList[i] is RecipeProto recipeVal2 && recipeVal2.Results.Length != recipeVal2.ResultCounts.Length)
                Error(EAbnormality.RecipeOutputError, protoTable.protoList[i].name);
            // The limit is the largest input count among all loaded recipes of the same assembler
            // recipe type, as found by GetPortCount.
            if(protoTable.protoList[i] is RecipeProto recipeVal3 && recipeVal3.Items.Length > GetPortCount(protoTable.protoList[i].prefabDesc.assemblerRecipeType))
                Error(EAbnormality.RecipeCountError, protoTable.protoList[i].name);
            protoTable.protoList[i].ValidateData(protoTable.protoList[i], allowDefault:true); // validation
        }

        // reconstruct proto look-up table
        protoTable._enumerator = null;
        // With the dictionary and the cached enumerator dropped here, each entry gets back into
        // the look-up only through RegisterObject below.
        protoTable.dictionary.Clear();
        for(int i = 0;i < protoTable.protoCount;i++) {
            // look-up failed || not one single proto
            if(LDB._protoByID((EProto)protoType, protoTable.protoList[i].ID) != protoTable.protoList[i]) {
                Error(EAbnormality.ProtoDataNotCachedByID, $"{protoTable.protoList[i].ID} - {protoTable.protoList[i].name}");
                // The id is reset from the list position, which is the same rule RegisterObject
                // applies just below.
                protoTable.protoList[i].ID = i + 1; // fill this
            }

            // not one single proto
            if(protoTable.protoList[i] is BuildingProto bd) LDB._buildModels.dictionary.Remove(bd.ModelIndex);
            if(protoTable.protoList[i] is ModelProto mdp) LDB._buildModels.dictionary.Remove(mdp.ModelIndex);
            // The indexes are cleared before RegisterObject derives them again from the entry's
            // position in protoList.
            protoTable.protoList[i].ID = 0;
            protoTable.protoList[i].DataIndex = -1;
            protoTable.protoList[i].ObjectIndex = -1;
            RegisterObject(protoTable.protoList[i]);
        }

        // reconstruct building & model's look-up table
        if(protoType == 1) {
            // The upper bound is the id of the building found at LDB._buildRangeMax; every id from
            // 0 up to it is visited, and empty or non-building slots are skipped.
            for(int i = 0;i <= LDB._protoByID((EProto)protoType, LDB._buildRangeMax).ID;i++) {
                BuildingProto ldbVal;
                if(LDB._protoByID((EProto)protoType, i) == null || (ldbVal = LDB._protoByID((EProto)protoType, i) as BuildingProto) == null) continue;

                // The old model index is removed from the model dictionary and both energy values
                // are zeroed before RegisterModels is called.
                LDB._buildModels.dictionary.Remove(ldbVal.ModelIndex);
                ldbVal.ModelIndex = -1;
                ldbVal.workEnergyPerTick = 0L;
                ldbVal.idleEnergyPerTick = 0L;
                ldbVal.RegisterModels();
            }
        }
    }

    // The most input kinds that a recipe of the recipe set made by machines of that type has: the ports
    // such a machine takes.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetPortCount(ERecipeType type) {
        int count = 0;
        foreach(RecipeProto recipe in LDB.recipes.dataArray) {
            // Recipes with null Items are skipped. If no recipe has this type, the result is 0,
            // and then any recipe with inputs counts as too large at the caller.
            if(recipe.Type == type && recipe.Items != null && recipe.Items.Length > count)
                count = recipe.Items.Length;
        }
        return count;
    }

    // Puts the proto back in the table: its place, its id (the place from 1) and the look-up by id.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterObject(Proto proto) {
        // A proto that is not in protoList gets DataIndex -1 and so ID 0. Writing the dictionary
        // by id replaces any entry already stored under that id.
        proto.DataIndex = System.Array.IndexOf(protoTable.protoList, proto);
        proto.ObjectIndex = proto.DataIndex;
        proto.ID = proto.DataIndex + 1;
        protoTable.dictionary[proto.ID] = proto;
    }
}
