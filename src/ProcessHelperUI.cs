public static class ProcessHelperUI {}
