// Why a dispenser stands idle.
public enum EDispenserIdleReason
{
	None,
	InsufficientPower
}
