// An entry of the data controller's log.
public class LogCommand
{
	public class LogFilterRemove : LogCommand
	{
		public MechaBoneData bone;
		public VoxelFilter filter;

		public LogFilterRemove(MechaBoneData _bone, VoxelFilter _filter)
		{
			this.bone = _bone;
			this.filter = _filter;
		}
	}
}
