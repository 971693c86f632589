public class PlanetFactory {}
