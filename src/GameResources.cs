public static class GameResources {}
