/// <summary>
/// The evolution state of the dark fog (a relay keeps the base's).
/// </summary>
public struct EvolveData
{
}
