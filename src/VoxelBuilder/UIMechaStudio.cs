namespace VoxelBuilder
{
	// The mecha studio panel of the builder's function panel.
	public class UIMechaStudio
	{
		public MechaEditorHistory history;
	}
}
