public static class UIBlueprintHelper {}
