/// <summary>
/// Pairs a count with a capacity; both are plain integers held by value.
/// </summary>
public struct CountCapacity
{
    public int count;
    public int capacity;
}
