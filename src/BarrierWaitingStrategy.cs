/// <summary>
/// An empty class that declares no members and no base type.
/// </summary>
public class BarrierWaitingStrategy {}
