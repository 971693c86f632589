/// <summary>
/// Player delivery modes, with None at 0 and Supply at 3.
/// </summary>
public enum EPlayerDeliveryMode
{
	None,
	Recycle,
	Both,
	Supply
}
