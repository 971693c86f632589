/// <summary>
/// The couriers of a factory that carry items between its buildings and the player's delivery package.
/// </summary>
public class DeliveryPackage
{
	// Couriers waiting, and couriers carrying items.
	public int idleCourierCount;

	public int itemCourierCount;
}
