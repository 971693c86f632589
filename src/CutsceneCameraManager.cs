using UnityEngine;

// The camera rig of the cutscenes: its exterior transform is the view placed in the universe; resetting the
// universal position puts the rig and its exterior view back at the origin.
public class CutsceneCameraManager : MonoBehaviour
{
	public Transform exteriorTransform;

	public void ResetUniversalPosition()
	{
		base.transform.position = Vector3.zero;
		base.transform.rotation = Quaternion.identity;
		this.exteriorTransform.localPosition = Vector3.zero;
		this.exteriorTransform.localRotation = Quaternion.identity;
	}

	// The hives' own material and the one the cutscene draws them with; a scene turns one off and the other on.
	public HiveMaterialSwitch originalHiveMat = new HiveMaterialSwitch();

	public HiveMaterialSwitch hiveMat = new HiveMaterialSwitch { enable = false };

	// The rig stands at the place in the universe, about the star the view is centred on.
	public void UpdateUniversalPosition(StarData star, Vector3 position)
	{
		GSCutsceneManager.uniStar = star;
		base.transform.position = position;
	}

	// The rig moves to the object.
	public void FocusToObject(Transform target)
	{
		base.transform.position = target.position;
	}
}
