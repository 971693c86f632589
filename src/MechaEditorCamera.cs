/*
 * A component that holds a reference to a Camera and has no behaviour of its own.
 */
using UnityEngine;

public class MechaEditorCamera : MonoBehaviour
{
	public Camera targetCamera;
}
