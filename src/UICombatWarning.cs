public static class UICombatWarning {}
