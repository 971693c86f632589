/*
 * Adds nothing to AdvisorDeterminator; only its type differs.
 */
using System.Runtime.CompilerServices;

public class AdvisorCombatDeterminator : AdvisorDeterminator
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public AdvisorCombatDeterminator()
	{
	}
}
