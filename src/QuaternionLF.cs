public class QuaternionLF {}
