public class PowerSystem {}
