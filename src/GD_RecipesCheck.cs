/*
 * Goal determinator over a set of recipe ids; Determine sets _determineState from LeftTechMaxed,
 * and RecipeExists checks a single recipe id.
 */
using System.Linq;

public class GD_RecipesCheck : GoalDeterminator
{
    public int checkMechaForge;

    public int componentSelect;

    public int[] recipeIds;

    public override bool OnInit() 
    {
        return true;
    }

    public override void OnFree()
    {
    }

    public override void OnGameTick(long gameTick)
    {
    }

    public override void Determine()
    {
        this._determineState = this.LeftTechMaxed();
    }

    public bool RecipeExists(int _recipeId)
    {
        // A recipe counts if it is listed in recipeIds. Only when checkMechaForge is 1 does it
        // also count if game history reports it unlocked, and the list is checked first.
        return this.recipeIds.Contains(_recipeId) || (this.checkMechaForge == 1 && GameMain.history.RecipeUnlocked(_recipeId));
    }
}
