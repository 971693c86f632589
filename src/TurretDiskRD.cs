/// <summary>
/// The drawing record of one turret's range disk (the defense renderer keeps an array of them).
/// </summary>
public struct TurretDiskRD
{
}
