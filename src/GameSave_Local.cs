public static class GameSave_Local {}
