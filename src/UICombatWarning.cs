// The combat warning: set while the player is in combat.
public static class UICombatWarning
{
	public static bool isCombat;
}
