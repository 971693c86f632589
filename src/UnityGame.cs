public static class UnityGame {}
