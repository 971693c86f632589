public class WarningSystem {}
