/// <summary>
/// A plain class with no base, members or behaviour.
/// </summary>
public class UIVeinCollectorPanel {}
