/// <summary>
/// An empty class: it declares no members and holds no configuration.
/// </summary>
public class GlobalConfig {}
