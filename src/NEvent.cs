// A notification event of the game: its type says what happened.
public class NEvent
{
	public NEvent.EType type;

	public string message;

	public enum EType
	{
		FatalError,
		AssertionFailed,
		ResizeDrag,
		ErrMissingPower,
		ErrNoFreePort,
		ErrWarpNoEnergy,
		LogOnlyStatisticMessage,
		LogOnlyStatisticError,
		ErrStationStorageFull,
		ErrClusterNoFreePort,
		ErrClusterNoWarper,
		ShieldWarningAttack
	}
}
