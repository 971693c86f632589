/// <summary>
/// Declares an empty class with no members or state.
/// </summary>
public class GalacticDigitalSystem {}
