// What a dispenser looks for a target to do with its item: nothing, send it, or fetch it.
public enum EDispenserTargetOp
{
	None,
	Send,
	Fetch
}
