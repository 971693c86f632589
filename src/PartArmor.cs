public class PartArmor {}
