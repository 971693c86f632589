/// <summary>
/// Four inserter stages in declared order, from Picking at 0 to Returning at 3.
/// </summary>
public enum EInserterStage
{
	Picking,
	Sending,
	Inserting,
	Returning
}
