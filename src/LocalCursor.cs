public static class LocalCursor {}
