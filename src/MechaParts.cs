public class MechaParts {}
