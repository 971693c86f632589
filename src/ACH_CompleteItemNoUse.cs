/*
 * Subclasses AchievementDeterminator and adds only the integer item id tarItemId.
 */
using System.Runtime.CompilerServices;


public class ACH_CompleteItemNoUse : AchievementDeterminator
{
	public int tarItemId;
}
