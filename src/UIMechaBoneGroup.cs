public class UIMechaBoneGroup : ManualBehaviour
{
	public UIMechaEditor mechaEditor;
	public float height;
	public QuickCreate quickCreate = new QuickCreate();
	public System.Collections.Generic.List<UIMechaBoneInspector> dynamicInspectors = new System.Collections.Generic.List<UIMechaBoneInspector>();

	// The group's quick creation of bone meshes; MarkStaticDirty asks for a rebuild.
	public class QuickCreate
	{
		public bool staticDirty;

		public void MarkStaticDirty()
		{
			this.staticDirty = true;
		}
	}

	public UIMechaBoneInspector CreateInspectorAt(int index)
	{
		return null;
	}

	public void UpdateToSelectedBoneState()
	{
	}
}
