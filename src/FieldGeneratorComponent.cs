/// <summary>
/// A field generator of a factory (in `DefenseSystem.fGenPool`): the entity it belongs to, the power consumer it
/// charges the planet's field through and whether it beeps an alarm.
/// </summary>
public class FieldGeneratorComponent
{
	public int id;

	public int entityId;

	public int pcId;

	public bool alarmState;
}
