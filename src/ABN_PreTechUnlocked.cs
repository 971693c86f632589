/*
 * Each time a tech is unlocked, reports an error for every prerequisite tech of it that the game
 * history still shows as locked. OnRegEvent subscribes to the unlock event, and OnUnregEvent
 * removes the subscription before unregistering the abnormality.
 */
using System.Runtime.CompilerServices;

public class ABN_PreTechUnlocked : AbnormalityDeterminator {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnRegEvent() {
        Register(EAbnormality.PreTechUnlocked, "Pre-Tech Unlocked", "When this tech is unlocked, one of its pre-techs becomes locked.");
        GameMain.data.onUnlockTech += OnUnlockTech;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnUnregEvent() {
        GameMain.data.onUnlockTech -= OnUnlockTech;
        Unregister(EAbnormality.PreTechUnlocked);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnUnlockTech(int techId) {
        TechProto? tech = LDB.techs.Select(techId);
        // An unknown tech id, or a tech with no prerequisite list, reports nothing.
        if(tech != null && tech.PreTechs != null) {
            foreach(var tech2 in tech.PreTechs)
                if(!GameMain.data.history.TechUnlocked(tech2))
                    Error(EAbnormality.PreTechUnlocked, $"{techId} - {tech2}");
        }
    }
}
