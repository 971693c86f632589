// A dark fog base on a planet's ground.
public class DFGBaseComponent
{
}
