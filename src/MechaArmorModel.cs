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

	// Takes the armor and makes a bone model for each of its bones (their data named by id); the model is its own owner,
	// and its transform is the armor's.
	public void Setup(MechaArmor _armor)
	{
		this.owner = this;
		this.armor = _armor;
		_armor.transform = this.transform;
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
			// The bone's box in the armor's space, which the editor's ray meets, and its armor and mesh objects.
			BoxCollider box = bone.gameObject.AddComponent<BoxCollider>();
			box.center = _armor.boneArmors[i].position;
			box.size = Vector3.Scale(_armor.boneArmors[i].scale, new Vector3(_armor.boneArmors[i].xSize, _armor.boneArmors[i].ySize, _armor.boneArmors[i].zSize));
			bone.armorObject = new GameObject("armorObject");
			bone.armorObject.transform.SetParent(bone.transform, false);
			bone.meshObject = new GameObject("meshObject");
			bone.meshObject.transform.SetParent(bone.transform, false);
			this.boneModels.Add(bone);
		}
	}
}
