// The cluster property data of a game, which the property logic reads.
public class PropertySystem
{
}
