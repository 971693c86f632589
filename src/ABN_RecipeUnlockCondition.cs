/*
 * Registers the recipe abnormalities and checks recipe data each time the mecha forge uses a
 * recipe or a factory machine selects one. Both handlers compare the recipe's inputs and outputs
 * from the proto database with the arrays passed by the event, and they report when none of those
 * items is unlocked in history. Both also use the recipe's Handcraft flag: a false flag is
 * reported, and otherwise it is set to false. OnRegEvent subscribes both handlers and OnUnregEvent
 * removes them. The three recipe array errors registered here are the ones ABN_ProtoData raises.
 */
using System.Runtime.CompilerServices;

public class ABN_RecipeUnlockCondition : AbnormalityDeterminator {
    public enum ERecipeUnlockAbnormality {
        RecipeNotExist,
        RecipeNotUnlock,
        PreTechNotUnlock
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool OnInit() {
        return base.OnInit();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnGameTick(long time) {
        
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnRegEvent() {
        Register(EAbnormality.RecipeNotTurnToShow, "Recipe Not Turned To Show", "After recipe is unlocked, it is not appeared to recipe book at mecha forge.");
        Register(EAbnormality.RecipeNotTurnToShownAgain, "Recipe Not Turned To Show Again", "After recipe is turned to show in mecha forge, the recipe used in mecha forge is not appeared to recipe book at mecha forge.");
        Register(EAbnormality.RecipeNotTurnToShowAtFactory, "Recipe Not Turned To Show At Factory", "After recipe is turned to show in mecha forge, the recipe in assembler in factory is not showable.");
        Register(EAbnormality.RecipeNotChangedItemCount, "Recipe Count Not Synchronized To Table", "What shows to mecha forge is not the way game behaves.");
        Register(EAbnormality.RecipeUnlockedNotShow, "Recipe Unlocked And Not Turned To Show", "When other recipe has been added at recipe book, this recipe is not turned to show.");

        Register(EAbnormality.RecipeOutputError, "Recipe Output Array Check Diff Count", "Recipe resultproto is not been check count.");
        Register(EAbnormality.RecipeInputError, "Recipe Input Array Check Diff Count", "Recipe itemproto is not been check count.");
        Register(EAbnormality.RecipeCountError, "Recipe Count In And Not By Assembler Port", "Some recipe configuration outnumbered port of certain assembler.");

        GameMain.data.mainPlayer.onMechaUseRecipe += OnMechaForgeUseRecipe;
        GameMain.data.onFactorySelectRecipe += OnFactorySelectRecipe;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnUnregEvent() {
        GameMain.data.mainPlayer.onMechaUseRecipe -= OnMechaForgeUseRecipe;
        GameMain.data.onFactorySelectRecipe -= OnFactorySelectRecipe;

        Unregister(EAbnormality.RecipeNotTurnToShow);
        Unregister(EAbnormality.RecipeNotTurnToShownAgain);
        Unregister(EAbnormality.RecipeNotTurnToShowAtFactory);
        Unregister(EAbnormality.RecipeNotChangedItemCount);
        Unregister(EAbnormality.RecipeUnlockedNotShow);
        Unregister(EAbnormality.RecipeOutputError);
        Unregister(EAbnormality.RecipeInputError);
        Unregister(EAbnormality.RecipeCountError);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMechaForgeUseRecipe(int recipeId, int[] items, int[] itemCounts, int[] products, int[] productCounts) {
        // The recipe id must exist in LDB.recipes. The four passed arrays must be at least as long
        // as the proto's Items and Results, because they are indexed by the proto's lengths.
        RecipeProto ldbVal = LDB.recipes.Select(recipeId);

        // flag stays true only if no input or output item is unlocked; for example, a recipe with
        // two locked inputs and one locked output reports RecipeUnlockedNotShow.
        bool flag = true;
        // Each input that differs from the proto in id or count reports on its own, so three
        // mismatches give three reports.
        for(int i = 0;i < ldbVal.Items.Length;i++) {
            if(ldbVal.Items[i] != items[i] || ldbVal.ItemCounts[i] != itemCounts[i])
                Error(EAbnormality.RecipeNotChangedItemCount);
            if(GameMain.data.history.ItemUnlocked(items[i]))
                flag = false;
        }
        for(int i = 0;i < ldbVal.Results.Length;i++) {
            if(ldbVal.Results[i] != products[i] || ldbVal.ResultCounts[i] != productCounts[i])
                Error(EAbnormality.RecipeNotChangedItemCount);
            if(GameMain.data.history.ItemUnlocked(products[i]))
                flag = false;
        }

        if(flag) Error(EAbnormality.RecipeUnlockedNotShow);

        // A true flag is consumed and set to false on the first use. A later use of the same
        // recipe finds it false and reports.
        if(ldbVal.Handcraft == false)
            Error(EAbnormality.RecipeNotTurnToShownAgain); // again
        else
            ldbVal.Handcraft = false; // change back
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnFactorySelectRecipe(int factory, int assemblerId, int recipeId, int[] items, int[] itemCounts, int[] products, int[] productCounts) {
        RecipeProto ldbVal = LDB.recipes.Select(recipeId);

        // Unknown recipes and non-positive assembler ids end the check without any report.
        if(ldbVal == null) return;
        if(assemblerId <= 0) return;

        // The machine's item proto comes from the protoId of the entity at assemblerId in the
        // factory at index factory; both indexes must be valid.
        ItemProto ldbVal2 = LDB.items.Select(GameMain.data.factories[factory].factorySystem.factory.entityPool[assemblerId].protoId);

        // The flag is checked only when a real recipe (non-zero id) is set on a machine whose
        // recipe type matches, or on a lab given a research recipe.
        if(recipeId != 0 && ldbVal2 != null && (ldbVal2.prefabDesc.assemblerRecipeType == ldbVal.Type || (ldbVal2.prefabDesc.isLab && ldbVal.Type == ERecipeType.Research))) {
            if(!ldbVal.Handcraft) Error(EAbnormality.RecipeNotTurnToShowAtFactory);
            ldbVal.Handcraft = false;
        }

        // These are the same input and output checks as in the forge handler; here the Handcraft
        // flag is not touched after them.
        bool flag = true;
        for(int i = 0;i < ldbVal.Items.Length;i++) {
            if(ldbVal.Items[i] != items[i] || ldbVal.ItemCounts[i] != itemCounts[i])
                Error(EAbnormality.RecipeNotChangedItemCount);
            if(GameMain.data.history.ItemUnlocked(items[i]))
                flag = false;
        }
        for(int i = 0;i < ldbVal.Results.Length;i++) {
            if(ldbVal.Results[i] != products[i] || ldbVal.ResultCounts[i] != productCounts[i])
                Error(EAbnormality.RecipeNotChangedItemCount);
            if(GameMain.data.history.ItemUnlocked(products[i]))
                flag = false;
        }

        if(flag) Error(EAbnormality.RecipeUnlockedNotShow);
    }
}
