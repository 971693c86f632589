using UnityEngine;

// A laser effect of a fortress weapon; set as a skill, it is shown as the skill system's beam.
public class DFLaserEffect : MonoBehaviour
{
	public bool isSkill;
}
