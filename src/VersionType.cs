public static class VersionType {}
