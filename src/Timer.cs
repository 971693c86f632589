public static class Timer {}
