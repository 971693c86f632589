// The sphere clipboard: the prototypes copied from a sphere.
public class DysonClipboard
{
	public ProtoIndexData[] buffer = new ProtoIndexData[0];
	public int count;
}
