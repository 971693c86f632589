/*
 * Holds the texts, circle images, colors, network and string builders of a panel that describes a
 * power network. The code here only hides or shows the panel's sixth line and places the panel
 * inside its parent.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIPowerNetworkDesc : ManualBehaviour
{
	[SerializeField]
	public Text idText;

	[SerializeField]
	public Text valueText1;

	[SerializeField]
	public Text valueText2;

	[SerializeField]
	public Text valueText3;

	[SerializeField]
	public Text valueText4;

	[SerializeField]
	public Text valueText5;

	[SerializeField]
	public Text valueText6;

	[SerializeField]
	public Text valueTextc;

	[SerializeField]
	public Text labelTextc;

	[SerializeField]
	public Text labelText4;

	[SerializeField]
	public Text labelText6;

	[SerializeField]
	public Image genCircle;

	[SerializeField]
	public Image consCircle;

	[SerializeField]
	public Image outCircle;

	[SerializeField]
	public Image inCircle;

	[SerializeField]
	public Image shieldCircle;

	[SerializeField]
	public Image legend5;

	[SerializeField]
	public Color powerColor0;

	[SerializeField]
	public Color powerColor1;

	[SerializeField]
	public Color powerColor2;

	public PowerNetwork powerNetwork;

	public StringBuilder sb1;

	public StringBuilder sb2;

	public StringBuilder sb3;

	public StringBuilder sb4;

	public StringBuilder sb5;

	public StringBuilder sb6;

	// In compact mode the last line (label and value 6) is hidden.
	public bool compactMode;

	public void SetCompactMode(bool compact)
	{
		this.compactMode = compact;
		// Each text is checked on its own, so if only one of the two is assigned, that one is
		// still toggled.
		if (this.labelText6 != null)
		{
			this.labelText6.gameObject.SetActive(!compact);
		}
		if (this.valueText6 != null)
		{
			this.valueText6.gameObject.SetActive(!compact);
		}
	}

	// Puts the panel at the offset from the anchor point (both anchors at it) of its parent.
	public void SetTargetOffsetAndAnchor(float offsetX, float offsetY, float anchorX, float anchorY)
	{
		// The as cast yields null when the transform is not a RectTransform, and the call then
		// changes nothing.
		RectTransform rectTrans = base.transform as RectTransform;
		if (rectTrans == null)
		{
			return;
		}
		// With both anchors at one point the panel does not stretch with its parent; anchor (1, 0)
		// with offset (-10, 10) puts its pivot 10 left of and 10 above the parent's bottom-right
		// corner.
		rectTrans.anchorMin = new Vector2(anchorX, anchorY);
		rectTrans.anchorMax = new Vector2(anchorX, anchorY);
		rectTrans.anchoredPosition = new Vector2(offsetX, offsetY);
	}
}
