// The models a hive's units are drawn with in the cutscenes.
public class HiveSectorModel
{
	public ModelProto unitModel;
}
