public static class UI {}
