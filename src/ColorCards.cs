public static class ColorCards {}
