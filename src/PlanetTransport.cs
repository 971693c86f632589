public class PlanetTransport {}
