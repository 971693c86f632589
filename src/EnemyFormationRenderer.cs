/// <summary>
/// Declares a class with no fields or methods of its own.
/// </summary>
public class EnemyFormationRenderer
{
}
