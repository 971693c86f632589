public class BlueprintData {}
