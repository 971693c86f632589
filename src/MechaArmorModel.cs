public class MechaArmorModel {}
