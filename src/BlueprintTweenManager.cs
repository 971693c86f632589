public static class BlueprintTweenManager {}
