using UnityEngine;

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

	// A new inspector (from the prefab, which stays hidden) at the index of the group's inspectors.
	public UIMechaBoneInspector CreateInspectorAt(int index)
	{
		inspectorPrefab.gameObject.SetActive(false);
		UIMechaBoneInspector inspector = Instantiate(inspectorPrefab, inspectorPrefab.transform.parent);
		inspector.transform.SetSiblingIndex(index + 1);
		inspector.gameObject.SetActive(true);
		dynamicInspectors.Insert(Mathf.Min(index, dynamicInspectors.Count), inspector);
		return inspector;
	}

	public void UpdateToSelectedBoneState()
	{
	}

	// The inspector the group's inspectors are made from.
	public UIMechaBoneInspector inspectorPrefab;

	// The selected bone's inspector: the one made for it, else a new one; the others close.
	public UIMechaBoneInspector ShowBone(int boneId)
	{
		UIMechaBoneInspector shown = dynamicInspectors.Find(i => i != null && i.boneId == boneId);
		if (shown == null)
		{
			shown = CreateInspectorAt(dynamicInspectors.Count);
			shown.boneId = boneId;
		}
		foreach (UIMechaBoneInspector inspector in dynamicInspectors)
		{
			if (inspector != shown)
				inspector._Close();
		}
		shown._Open();
		shown.RefreshTitle();
		return shown;
	}
}
