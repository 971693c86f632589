public class FactoryProductionStat {}
