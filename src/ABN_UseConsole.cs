/*
 * Registers the Dyson placement abnormality and, through WindowController's console callback,
 * reports the selected layer's placement figures each time the callback fires.
 */
using System.Runtime.CompilerServices;

public class ABN_UseConsole : AbnormalityDeterminator {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnRegEvent() {
        Register(EAbnormality.DysonSpherePlacementError, "Dyson Structure Placment Error", "The summarize of supplement structures won't match the number of the corresponding layer.");
        
        WindowController.dBonusConsole += OnUseConsole;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnUnregEvent() {
        // The handler is removed only when the delegate has any subscriber.
        if (WindowController.dBonusConsole != null)
            WindowController.dBonusConsole -= OnUseConsole;

        Unregister(EAbnormality.DysonSpherePlacementError);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnUseConsole(int val1, int val2, int val3, int val4, int val5) {
        // A report is made only when the window and the new sphere both exist. selectedZoneId must
        // index layersIdBased, and a null layer slot prints -1, 0 or nulled-out in place of its
        // fields.
        if(WindowController._win != null && WindowController.newDysonSphere != null)
            Error(EAbnormality.DysonSpherePlacementError, $"{WindowController.newDysonSphere.id}-layer<{WindowController.newDysonSphere.layersIdBased[WindowController.selectedZoneId]?.layerId ?? -1}> has value {WindowController.newDysonSphere.layersIdBased[WindowController.selectedZoneId]?.CheckPlacementGlobalAbnormality() ?? 0} when layerplacement = {WindowController.newDysonSphere.layersIdBased[WindowController.selectedZoneId]?.structCount.ToString() ?? "nulled-out"}/{WindowController.newDysonSphere.layersIdBased[WindowController.selectedZoneId]?.grossRad.ToString() ?? "nulled-out"}.");
    }
}
