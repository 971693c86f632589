public static class VFDebug {}
