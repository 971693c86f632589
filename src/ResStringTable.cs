public static class ResStringTable {}
