public static class JobManager {}
