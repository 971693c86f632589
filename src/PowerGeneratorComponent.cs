public class PowerGeneratorComponent {}
