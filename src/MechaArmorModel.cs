using UnityEngine;

public class MechaArmorModel : MonoBehaviour
{
	public MechaArmorModel mainMecha;
	public MechaArmorGroup groupForeach = new MechaArmorGroup();
	public MechaArmorModel owner;
	public MechaArmor armor;
	public System.Collections.Generic.List<BoneArmorModel> boneModels = new System.Collections.Generic.List<BoneArmorModel>();

	public BoneArmorModel GetBone(int boneId)
	{
		return this.boneModels.Find(b => b.boneId == boneId);
	}

	public void CreateInternalBone(MechaBoneData data)
	{
	}
}
