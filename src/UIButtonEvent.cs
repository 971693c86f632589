/*
 * Kept on a UI camera: the object the pointer last entered.
 */
using UnityEngine;

public class UIButtonEvent : MonoBehaviour
{
	public GameObject lastPointerEnterObj;
}
