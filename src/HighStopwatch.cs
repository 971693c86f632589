public class HighStopwatch {}
