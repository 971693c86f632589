public static class PlanetSimulator {}
