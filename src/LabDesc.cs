/*
 * Assembly and research speeds for a lab prefab.
 */
using UnityEngine;

public class LabDesc : MonoBehaviour
{
	public float assembleSpeed;

	public float researchSpeed;
}
