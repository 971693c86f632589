// A logistics station of a factory: the entity it belongs to.
public class StationComponent
{
	public int entityId;
}
