/// <summary>
/// One power node of a factory: the entity it stands for and the power network it joins (0 for none).
/// </summary>
public class PowerNodeComponent
{
	public int id;

	public int entityId;

	public int networkId;
}
