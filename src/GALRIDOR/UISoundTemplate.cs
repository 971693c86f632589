namespace GALRIDOR { public static class UISoundTemplate {} }
