public class PlanetId {}
