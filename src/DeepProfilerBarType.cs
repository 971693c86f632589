public static class DeepProfilerBarType {}
