/*
 * Extends AchievementDeterminator with a 340f constant, double fields for speeds and averages, and
 * a check flag. Init returns true, while the free and tick overrides leave every field untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class ACH_SonicBoom : AchievementDeterminator
{
    /// <summary>
    /// Because it is const, it cannot change at runtime and needs no instance to read.
    /// </summary>
    public const float SPEED_OF_SOUND = 340f;

    public double preSpeed;

    public double fastAvg;

    public double slowAvg;

    public double openSpeed;

    /// <summary>
    /// Starts false, and no method here sets it.
    /// </summary>
    public bool checkFlag;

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
}
