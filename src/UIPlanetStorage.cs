public class UIPlanetStorage {}
