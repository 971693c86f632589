namespace VoxelBuilder
{
	// The handle of a popup the inspector opens (a message box).
	public class PopupCtl
	{
		public UIMessageBox box;

		public static implicit operator PopupCtl(UIMessageBox box)
		{
			return new PopupCtl { box = box };
		}

		public void _Create()
		{
		}
	}
}
