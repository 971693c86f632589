// A path of belts that carries cargo.
public class CargoPath
{
}
