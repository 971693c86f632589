public static class GameScene {}
