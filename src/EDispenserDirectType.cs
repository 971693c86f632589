// Which way a dispenser moves its item (the storage icon turns 90 degrees a step).
public enum EDispenserDirectType
{
	None,
	Send
}
