public class BuiltinConfig {}
