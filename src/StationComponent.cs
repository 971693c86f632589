public class StationComponent {}
