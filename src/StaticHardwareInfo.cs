public static class StaticHardwareInfo {}
