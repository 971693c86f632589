/// <summary>
/// Pairs a combat stat id with a SKILLID value in a plain struct with no logic.
/// </summary>
public struct CombatStatForeignKey
{
    public int combatStatId;

    public SKILLID skillId;
}
