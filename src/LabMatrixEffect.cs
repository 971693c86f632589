/*
 * Unity MonoBehaviour with a static labMatrixEffect reference, serialized transforms for the
 * matrix and tech cubes, and a history reference.
 */
using UnityEngine;

public class LabMatrixEffect : MonoBehaviour
{
	public static LabMatrixEffect labMatrixEffect;

	public GameHistoryData history;

	[SerializeField]
	public Transform matrixGroup;

	[SerializeField]
	public Transform techGroup;

	[SerializeField]
	public Transform matrixCube;

	[SerializeField]
	public Transform[] techCubes;

	public bool[] techMatUse;

	public double time;
}
