public static class HybridPolicy {}
