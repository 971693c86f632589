/*
 * Holds a tip panel's RectTransform, its label and description texts, and a Transform kept in
 * initParent.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIProductSimpleTip : MonoBehaviour
{
	[SerializeField]
	public RectTransform rectTrans;
	[SerializeField]
	public Text labelText;
	[SerializeField]
	public Text descText;
	public Transform initParent;
}
