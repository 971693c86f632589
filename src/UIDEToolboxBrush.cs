using UnityEngine;

// A brush module of the toolbox: the model it previews, and the node search under a point of the screen.
public class UIDEToolboxBrush
{
	public UIDEToolboxBrush.OverrideModel overrideModel = new UIDEToolboxBrush.OverrideModel();

	// A node under the point is searched for; none is found where no node model is drawn.
	public static bool DetermineNode(UIDEToolboxBrush.OverrideModel model, Vector2 point, int range, out SphereModel.BuildNodeSearchResult result)
	{
		result = default(SphereModel.BuildNodeSearchResult);
		return model.previewNode != null;
	}

	public class OverrideModel
	{
		public DysonNode previewNode;
		public DysonFrame previewFrame;
		public UIDEToolboxBrush.Cursor cursor = new UIDEToolboxBrush.Cursor();

		public bool GetPreview(int index, out DysonNode node, out DysonFrame frame)
		{
			node = this.previewNode;
			frame = this.previewFrame;
			return node != null;
		}
	}

	public class Cursor
	{
		public int radius = 1;
		public int slot;

		public void Set(int radius)
		{
			this.radius = Mathf.Clamp(radius, 1, 15);
		}
	}
}
