/// <summary>
/// Holds one static copy of a bone's transform. RequestCopyBone fills it from the mecha editor's
/// current bone, and TryPasteBone writes it onto a bone that is given to it.
/// </summary>
public class BlueprintCopyTool
{
	// The copy of a bone module's transform: what a paste may take.
	public class ModuleCopyTrans
	{
		public class Permission
		{
			public BlueprintCopyBoneMask boneMask = BlueprintCopyBoneMask.Transform;
		}

		public MechaBoneData.BoneTransform copied;
		public Permission permissionForPaste = new Permission();

		public bool hasCopyData { get { return this.copied != null; } }

		/// <summary>
		/// Copies only when the editor's current bone has this id. A null bone or another id
		/// returns false and keeps any earlier copy.
		/// </summary>
		public bool RequestCopyBone(int boneId)
		{
			MechaBoneData bone = UIRoot.instance.uiGame.mechaEditor.dataController.mechaBone;
			if (bone == null || bone.id != boneId)
				return false;
			this.copied = new MechaBoneData.BoneTransform { position = bone.transform.position, rotation = bone.transform.rotation, scale = bone.transform.scale };
			return true;
		}

		public bool TryPasteBone(MechaBoneData bone)
		{
			if (bone == null || this.copied == null)
				return false;
			bone.transform = new MechaBoneData.BoneTransform { position = this.copied.position, rotation = this.copied.rotation, scale = this.copied.scale };
			return true;
		}
	}

	public static BlueprintCopyTool.ModuleCopyTrans moduleCopyTrans = new BlueprintCopyTool.ModuleCopyTrans();
}
