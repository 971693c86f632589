public class UniverseSimulator {}
