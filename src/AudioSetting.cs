public static class AudioSetting {}
