/*
 * Goal determinator holding a list of fuel item ids; Determine sets _determineState from
 * LeftTechMaxed, and OnInit returns true.
 */
using System.Collections.Generic;

public class GD_MechaFuelUsed : GoalDeterminator
{
    public List<int> allFuelItem;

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
}
