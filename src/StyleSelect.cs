public static class StyleSelect {}
