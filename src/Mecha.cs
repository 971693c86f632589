public class Mecha {}
