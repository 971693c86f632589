public static class GalacticScaleManager {}
