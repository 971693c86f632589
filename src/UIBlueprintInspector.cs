public class UIBlueprintInspector {}
