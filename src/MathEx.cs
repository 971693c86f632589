public static class MathEx {}
