public class FactorySystem {}
