public class CombatSettings {}
