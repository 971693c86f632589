/*
 * Goal determinator whose Determine always sets _determineState to Success. ItemContains tests an
 * id against the array passed to it.
 */
using System.Linq;

public class GD_TanksStorage : GoalDeterminator
{
    public long[] itemIds;

    public override bool OnInit()
    {
        return true;
    }

    public override void OnGameTick(long gameTick)
    {
    }

    public override void Determine()
    {
        this._determineState = EGoalState.Success;
    }

    public bool ItemContains(long itemId, long[] itemIds)
    {
        return itemIds.Contains(itemId);
    }
}
