/*
 * Determinator that advances its goal on blueprint use events: the first use moves an Incomplete
 * goal to Queued, and the next use completes it.
 */
using UnityEngine;

public class GD_UseBlueprint : GoalDeterminator
{
    public override bool OnInit()
    {
        return true;
    }
    public override void OnFree()
    {
    }

    public override void OnRegEvent()
    {
        // All three events share one handler, so a use from any of them advances the goal one
        // stage.
        UIBlueprintBrowser_Paste += OnUseBlueprint;
        UIBlueprintBrowser_BlueprintImported += OnUseBlueprint;
        UIBlueprintBrowser_doPasteAct += OnUseBlueprint;
    }

    public override void OnUnregEvent()
    {
        UIBlueprintBrowser_Paste -= OnUseBlueprint;
        UIBlueprintBrowser_BlueprintImported -= OnUseBlueprint;
        UIBlueprintBrowser_doPasteAct -= OnUseBlueprint;
    }

    public void OnUseBlueprint(BlueprintData blueprintData)
    {
        // Other stages ignore the event.
        if (goalData.curStage == EGoalStage.Queued)
        {
            Complete();
        }
        else if (goalData.curStage == EGoalStage.Incomplete)
        {
            EnterQueueDetermine();
        }
    }
}
