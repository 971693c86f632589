public class MechaBoneData {}
