public static class Log {}
