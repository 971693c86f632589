public class PowerNetwork {}
