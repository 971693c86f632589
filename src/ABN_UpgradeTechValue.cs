/*
 * Every 600 ticks, while openCheck is true, compares each recorded tech upgrade pair in history
 * with the tech's MaxLevel and reports inconsistent or negative levels. OnInit caches the history
 * that CheckValue reads and OnFree clears it, so checks must run between those two calls.
 * CheckValue is virtual, and ABN_VeinsUtil replaces it with its own check on the same schedule.
 */
using System.Runtime.CompilerServices;

public class ABN_UpgradeTechValue : AbnormalityDeterminator {

    /// <summary>
    /// Setting this to false stops the periodic check without unregistering anything.
    /// </summary>
    public bool openCheck = true;
    public GameHistoryData history;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool OnInit() {
        history = GameMain.data.history;
        return base.OnInit();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnFree() {
        history = null;
        base.OnFree();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnGameTick(long time) {
        // Ticks 0, 600, 1200 and so on pass the modulo test; all other ticks do nothing.
        if(time % 600 == 0 && openCheck == true)
            CheckValue();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnRegEvent() {
        Register(EAbnormality.UpgradeValueControverse, "Upgrade Tech Level Not Allowed", "Max level is not the same value as tech prototype, never new level shows.");
        Register(EAbnormality.UpgradeValueIncreaseByTwo, "Upgrade Tech Level Increase By Two", "Actually, you only has less than 2 level increased, or upgrade value will be a bug.");
        Register(EAbnormality.UpgradeValueNotSave, "Upgrade Tech Level Not Right", "Tech level are negative, save or load process may corrupt this game.");
        Register(EAbnormality.TechMaxLevelCantUpgrade, "Upgrade Tech Level Reached Max", "Upgrade tech level are reached at first process.");
        Register(EAbnormality.ShowTimeMatterlackAndShowUpgradeTip, "Shows Upgrade Tech Tips And Log But No Item Cost", "Upgrade tip logs and tips are showed, but no item cost.");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnUnregEvent() {
        Unregister(EAbnormality.UpgradeValueControverse);
        Unregister(EAbnormality.UpgradeValueIncreaseByTwo);
        Unregister(EAbnormality.UpgradeValueNotSave);
        Unregister(EAbnormality.TechMaxLevelCantUpgrade);
        Unregister(EAbnormality.ShowTimeMatterlackAndShowUpgradeTip);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void CheckValue() {
        foreach(var tuple in history.techUpgrade) {
            // The tech id of each entry must exist in LDB.techs, because MaxLevel is read from the
            // result.
            var tech = LDB.techs.Select(tuple.Key);

            // Reports when the two levels differ and the second is neither MaxLevel nor MaxLevel -
            // 1. With MaxLevel 10, the pair 3 -> 5 reports and 3 -> 9 does not.
            if(tuple.Value.Item1 != tuple.Value.Item2 && tuple.Value.Item2 + 1 != tech.MaxLevel && tuple.Value.Item2 != tech.MaxLevel)
                Error(EAbnormality.UpgradeValueControverse, $"{tuple.Key}:{tuple.Value.Item1} -> {tuple.Value.Item2} / {tech.MaxLevel}");
            // Reports a jump of more than one level unless the second level is MaxLevel or
            // MaxLevel + 1. With MaxLevel 10, 2 -> 5 reports and 2 -> 11 does not.
            if(tuple.Value.Item1 + 1 < tuple.Value.Item2 && tuple.Value.Item2 - 1 != tech.MaxLevel && tuple.Value.Item2 != tech.MaxLevel)
                Error(EAbnormality.UpgradeValueIncreaseByTwo, $"{tuple.Key}:{tuple.Value.Item1} -> {tuple.Value.Item2} / {tech.MaxLevel}");
            if(tuple.Value.Item1 < 0 || tuple.Value.Item2 < 0)
                Error(EAbnormality.UpgradeValueNotSave, $"{tuple.Key}:{tuple.Value.Item1} -> {tuple.Value.Item2} / {tech.MaxLevel}");
        }
    }
}
