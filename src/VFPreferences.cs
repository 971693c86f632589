public static class VFPreferences {}
