/// <summary>
/// A DeterminatorBase subclass with no members of its own.
/// </summary>
public class MilestoneDeterminator : DeterminatorBase
{
}
