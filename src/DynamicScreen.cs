public static class DynamicScreen {}
