/*
 * Adds nothing to AdvisorWaitDeterminator, so it keeps that class's delayed unlock.
 */
using System.Runtime.CompilerServices;

public class AdvisorCombatWaitDeterminator : AdvisorWaitDeterminator
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public AdvisorCombatWaitDeterminator()
	{
	}
}
