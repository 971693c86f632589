/*
 * Replaces the inherited upgrade check with a check of the sixteen vein-produce ratios. It looks
 * up techs 1120 to 1135 with their level and unlock state, and reports the tech's name for each
 * history.tech2VeinProduceUtil entry outside 1 to 10. It runs on the parent's 600-tick schedule.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class ABN_VeinsUtil : ABN_UpgradeTechValue {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void CheckValue() {
        for(int i = 0; i < 16; i++) {
            TechProto techProto = LDB.techs.Select(i + 1120);
            int num = GameMain.data.history.TechUpgradeLevel(techProto.ID);
            float _value = 1;
            if(num > 0 && GameMain.data.history.TechUnlocked(techProto.ID))
                _value += techProto.Level(num).IncValue;

            if(GameMain.data.history.tech2VeinProduceUtil[i] > 10U || GameMain.data.history.tech2VeinProduceUtil[i] < 1f)
                Error(EAbnormality.VeinUtilRatioControverse, techProto.name);
        }
    }
}
