public static class UISplashPanel {}
