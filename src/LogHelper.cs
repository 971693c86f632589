public static class LogHelper {}
