public static class UISettings {}
