// The light of a star: the disk drawn for it and its light in the universe view.
public class StarLightRenderer
{
	public StarDiskRenderer rDisk;

	public StarUniverseLight uLight;
}
