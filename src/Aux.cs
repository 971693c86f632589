public static class Aux {}
