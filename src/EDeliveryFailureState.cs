/// <summary>
/// Delivery failure reasons: None is 0, NoRecyclableSpace is 12, and Unknown jumps to 99.
/// </summary>
public enum EDeliveryFailureState
{
	None,
	DeliveryDisabled,
	InSailMode,
	NoDispenser,
	NoMatchDispenser,
	OutOfDeliveryRange,
	WaitingForOrder,
	NoAvailableCourier,
	NoEnergy,
	NoTask,
	InventoryFull,
	NoProvidableItem,
	NoRecyclableSpace,
	Unknown = 99
}
