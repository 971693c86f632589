/// <summary>
/// An empty class that declares no fields or members at all.
/// </summary>
public class FactoryConfig {}
