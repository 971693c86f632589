// The military targets of a factory (turrets, stations) by ID: the sign each shows.
public class MilitaryTargetPool
{
	public SignData[] targets = new SignData[0];

	public SignData GetTarget(ushort id)
	{
		return (id < this.targets.Length) ? this.targets[id] : default(SignData);
	}
}
