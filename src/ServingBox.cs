/// <summary>
/// The serving box of the factory that a dispenser is bound to: its id in the factory's storage and the entity
/// that holds it.
/// </summary>
public class ServingBox
{
	public int id;

	public int entityId;
}
