/*
 * Holds a button tooltip's title text, sub-text and rect transform.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIButtonTip : MonoBehaviour
{
	[SerializeField]
	public Text titleComp;

	[SerializeField]
	public Text subTextComp;

	[SerializeField]
	public RectTransform trans;
}
