/*
 * Describes an input-blocking zone by a rect, a camera and a window flag, mirrored in the nested
 * Zone struct.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class UIBlockZone : MonoBehaviour
{
	public struct Zone
	{
		public RectTransform trans;

		public Camera cam;

		public bool isWindow;
	}

	/// <summary>
	/// Zone is a struct, so the list holds copies; changing a field needs the element to be read,
	/// changed and written back.
	/// </summary>
	public static List<Zone> allBlockTrans;

	public RectTransform trans;

	public Camera cam;

	public bool isWindow;
}
