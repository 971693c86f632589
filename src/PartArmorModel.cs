public class PartArmorModel {}
