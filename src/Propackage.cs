public static class Propackage {}
