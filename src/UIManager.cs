public static class UIManager {}
