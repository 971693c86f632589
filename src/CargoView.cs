/// <summary>
/// An empty class with no members, state or behaviour of its own.
/// </summary>
public class CargoView {}
