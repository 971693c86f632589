public static class AudioUtils {}
