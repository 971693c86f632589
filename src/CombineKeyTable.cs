public static class CombineKeyTable {}
