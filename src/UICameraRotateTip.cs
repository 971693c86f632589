/*
 * Holds the camera rotation hint's canvas group and its state: two shown flags, right-button and
 * mouse-movement tracking, open state, opened time and a focus lock.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UICameraRotateTip : MonoBehaviour
{
	[SerializeField]
	public CanvasGroup canvas;

	public bool shown1;

	public bool shown2;

	public bool rightPressed;

	public Vector3 lastMousePos;

	public float mouseMovement;

	public bool open;

	public float openedTime;

	public bool focusLock;
}
