/// <summary>
/// A value type with no fields, so every instance equals its default.
/// </summary>
public struct LogisticsGizmoPairingInfo
{
}
