/// <summary>
/// Five star kinds, with MainSeqStar as the zero default.
/// </summary>
public enum EStarType
{
	MainSeqStar,
	GiantStar,
	WhiteDwarf,
	NeutronStar,
	BlackHole
}
