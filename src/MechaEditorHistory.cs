// The mecha editor's history of bone edits.
public class MechaEditorHistory
{
	public void RegisterBoneAttachEdit(BoneArmorModel bone)
	{
	}

	public void RegisterBoneDelete(BoneArmorModel bone)
	{
	}
}
