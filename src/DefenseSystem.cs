/// <summary>
/// The defense of a planet's factory: its turrets and field generators (the turret and field generator windows
/// and the defense renderer hold it).
/// </summary>
public class DefenseSystem
{
}
