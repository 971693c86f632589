public class CargoTraffic {}
