// A belt of a factory's cargo traffic.
public struct BeltComponent
{
}
