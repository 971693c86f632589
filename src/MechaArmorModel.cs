using UnityEngine;

public class MechaArmorModel : MonoBehaviour
{
	public MechaArmorModel mainMecha;
	public MechaArmorGroup groupForeach = new MechaArmorGroup();
}
