public static class DspProfile {}
