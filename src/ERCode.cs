public static class ERCode {}
