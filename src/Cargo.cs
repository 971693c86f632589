public static class Cargo {}
