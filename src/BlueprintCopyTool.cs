public static class BlueprintCopyTool {}
