public static class GameGlobalSettings {}
