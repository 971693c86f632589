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

	// Takes the armor and makes a bone model for each of its bones (their data named by id); the model is its own owner.
	public void Setup(MechaArmor _armor)
	{
		this.owner = this;
		this.armor = _armor;
		foreach (BoneArmorModel bone in this.boneModels)
		{
			Object.Destroy(bone.gameObject);
		}
		this.boneModels.Clear();
		for (int i = 0; i < _armor.boneArmors.Length; i++)
		{
			if (_armor.boneArmors[i] == null)
				continue;
			BoneArmorModel bone = new GameObject("bone-" + i).AddComponent<BoneArmorModel>();
			bone.transform.SetParent(this.transform, false);
			bone.boneId = i;
			bone.mechaArmorModel = this;
			bone.data.id = i;
			bone.data.short_name = "Bone " + i;
			this.boneModels.Add(bone);
		}
	}
}
