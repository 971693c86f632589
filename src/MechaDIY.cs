public class MechaDIY {}
