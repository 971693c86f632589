/*
 * Holds one technology's live research state; currentTechString prints it as a single line and
 * labels ID 3603 with a fixed name instead of "Tech <id>".
 */
using System.Runtime.CompilerServices;

public struct TechState
{
    public bool unlocked;

    public int curLevel;

    public int maxLevel;

    public long hashUploaded;

    public long hashNeeded;

    public int uPointPerHash;

    public long unlockTick;

    // The research time spent on the current level (its hashes), and that time when it unlocks.
    public long curLevelTime;

    public long unlockTime;

    // The same research time, as the goals read it.
    public float curLevelTimeSpend => this.curLevelTime;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Unlocked()
    {
        return this.unlocked;
    }

    public bool canBeMined;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string currentTechString(int techId)
    {
        return ((techId != 3603) ? ("Tech " + techId) : "悬浮科技") + ":unlocked=" + unlocked + ",curLevel=" + curLevel + ",maxLevel=" + maxLevel + ",hashUploaded=" + hashUploaded + ",hashNeeded=" + hashNeeded;
    }
}
