/// <summary>
/// Declares a journal system type with no members of its own.
/// </summary>
public class JournalSystem {}
