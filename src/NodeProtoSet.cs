// The set of the hive's ground node protos; its radius is the representative node size that the ground growth
// pattern takes as its hex grid size. Nothing loads a set yet: `instance` stays unset until one is.
public class NodeProtoSet
{
	public static NodeProtoSet instance;

	public float radius;

	// The set whose scales represent the nodes: this one, where it has a radius; else none.
	public void GetRepresentScales(out NodeProtoSet set)
	{
		set = (this.radius > 0f) ? this : null;
	}
}
