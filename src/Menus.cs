public static class Menus {}
