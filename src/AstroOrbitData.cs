// The orbit of an astro; the hive scenes keep the one they change to put it back.
public class AstroOrbitData
{
}
