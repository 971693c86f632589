/*
 * Tracks whether the hand tip is open in a static flag and resets the item fields on close.
 * SetTipActive shows or hides the tip group, and hiding also clears it through SetHandTip.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHandTip : ManualBehaviour
{
	public override void _OnOpen()
	{
		UIHandTip.opened = true;
	}

	public override void _OnClose()
	{
		this.itemId = 0;
		this.itemCount = 0;
		this.totalItemCount = 0;
		this.itemInc = 0;
		if (UIHandTip.opened)
		{
			UIHandTip.opened = false;
		}
	}

	public override void _OnUpdate()
	{
	}

	public void SetTipActive(bool active)
	{
		this.tipGroup.SetActive(active);
		if (!active)
		{
			this.SetHandTip();
		}
	}

	public void SetHandTip()
	{
		// Clears both icons and makes the background and the three arrows fully transparent while
		// keeping their tint; of the item fields, only totalItemCount is zeroed.
		this.icon.sprite = null;
		this.icon.enabled = false;
		this.iconBlack.sprite = null;
		this.iconBlack.enabled = false;
		this.iconbg.color = new Color(0.33f, 0.34f, 0.4f, 0f);
		this.arrow1.color = new Color(0.8f, 0.85f, 0.9f, 0f);
		this.arrow2.color = new Color(0.8f, 0.85f, 0.9f, 0f);
		this.arrow3.color = new Color(0.8f, 0.85f, 0.9f, 0f);
		this.tipText.text = "";
		this.totalItemCount = 0;
	}

	[SerializeField]
	public RectTransform rtrans;

	[SerializeField]
	public GameObject tipGroup;

	[SerializeField]
	public Image icon;

	[SerializeField]
	public Image iconBlack;

	[SerializeField]
	public Image iconbg;

	[SerializeField]
	public Text tipText;

	[SerializeField]
	public Image arrow1;

	[SerializeField]
	public Image arrow2;

	[SerializeField]
	public Image arrow3;

	public int itemId;

	public int itemCount;

	public int totalItemCount;

	public int itemInc;

	// Whether a hand tip is open.
	public static bool opened;
}
