public static class ColorEx {}
