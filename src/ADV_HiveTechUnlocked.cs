/// <summary>
/// Declares a combat determinator with two float range constants (43 and 4000), four integer
/// constants from 1901 to 1904, item-id, interval and timer fields, and CheckIsPlayerEngage, which
/// returns true on every call without examining any state.
/// </summary>
public class ADV_HiveTechUnlocked : AdvisorCombatDeterminator
{
	public const float kLocalAttackRange = 43f;

	public const float kSpaceAttackRange = 4000f;

	public int specialItemId_1;

	public int specialItemId_2;

	public int specialItemId_3;

	public int specialItemId_4;

	public int specialItemId_5;

	public int broadCastIntervalTotal;

	public bool isEngage;

	public int broadCastAcc;

	public int engageTimer;

	public const int kTechComputing = 1901;

	public const int kMatterCombiner = 1902;

	public const int kNegentropy = 1903;

	public const int kResonance = 1904;

	public bool CheckIsPlayerEngage()
	{
		return true;
	}
}
