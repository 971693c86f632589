public static class DSPGame {}
