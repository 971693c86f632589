/*
 * Shows an icon with a count label and an incArrow, with the panel's anchored position exposed as
 * properties. Set builds the icon and the whole label in one pass: the count abbreviated through
 * UIItemTip or digit-grouped, and for incLevel above 0 a green rich-text multiplier taken from
 * Cargo.incTableMilli. It then forwards incLevel to incArrow. Visibility works as in UIIconCount,
 * with sounds only on change.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;
using System.Text;

public class UIIconCountInc : MonoBehaviour
{
	public RectTransform rectTrans;
	public Image iconImage;
	public Text countText;
	public UIIncArrow incArrow;
	public Image bg;
	public Image fg;

	/// <summary>
	/// Reused label builder, created with capacity 64 on first need and emptied each call.
	/// </summary>
	public StringBuilder sb;

	#region Property

	#region position

	public Vector2 position
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
		get { return this.rectTrans.anchoredPosition; }
        [MethodImpl(MethodImplOptions.NoInlining)]
		set { this.rectTrans.anchoredPosition = value; }
	}

	#endregion

	#region x

	public float x
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
		get { return this.rectTrans.anchoredPosition.x; }
        [MethodImpl(MethodImplOptions.NoInlining)]
		set { this.rectTrans.anchoredPosition = new Vector2(value, this.rectTrans.anchoredPosition.y); }
	}

	#endregion

	#region y

	public float y
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
		get { return this.rectTrans.anchoredPosition.y; }
        [MethodImpl(MethodImplOptions.NoInlining)]
		set { this.rectTrans.anchoredPosition = new Vector2(this.rectTrans.anchoredPosition.x, value); }
	}

	#endregion

	#endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Set(int iconId, int count, int incLevel, bool KMG = true, bool omitCount = false)
	{
		if (iconId == 6005 || iconId == 6006)
		{
			this.SetVeinIcon(iconId, count);
		}
		else
		{
			// This path sets only the sprite and leaves iconImage.color as it was, so a tint from
			// an earlier vein icon remains.
			iconImage.enabled = true;
			Sprite itemIcon = LDB.items.Select(iconId).iconSprite;
			iconImage.sprite = itemIcon;
		}
		// Zero or negative counts show "+" and skip the multiplier.
		if (count <= 0)
		{
            countText.text = "+";
		}
		else
		{
            if (sb == null)
                sb = new StringBuilder(64);
            sb.Length = 0;
            if (KMG)
            {
                UIItemTip.AppendCountString(sb, UIItemTip.castCommaK, count);
            }
            else
            {
                sb.Append(count.ToString("N0"));
            }
			// incLevel must index Cargo.incTableMilli; an entry of 12500 prints " x1.25" inside
			// the colour tag, formatted by the current culture.
			if (incLevel > 0)
            {
                sb.Append(" x<color=#99e699>");
                sb.Append(Cargo.incTableMilli[incLevel] / 10000.0);
                sb.Append("</color>");
			}
            countText.text = sb.ToString();
		}
		// The arrow gets the level even when the label shows "+".
		incArrow.incLevel = incLevel;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetVeinIcon(int veinType, int count)
    {
		this.iconImage.enabled = true;
        // 6005 uses veinProtos[1] and 6006 uses veinProtos[2], each tinted; other ids fall back to
        // veinProtos[1] untinted.
        if (veinType == 6005)
        {
            iconImage.sprite = GameMain.data.veinProtos[1].iconSprite;
            iconImage.color = RectTransformExtension.sColor8F8FFF;
        }
        else if (veinType == 6006)
        {
            iconImage.sprite = GameMain.data.veinProtos[2].iconSprite;
            iconImage.color = RectTransformExtension.sColor40FF9A;
        }
        else {
            iconImage.sprite = GameMain.data.veinProtos[1].iconSprite;
        }
    }

	#region New Property

	#region visible

	public bool visible
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.rectTrans.gameObject.activeSelf;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			// Sounds play only on a real change; the state comes from activeSelf.
			if (value && !this.visible)
			{
				VFAudio.Create("windows-open-1", this.rectTrans, Vector3.zero, false);
			}
			else if (!value && this.visible)
			{
				VFAudio.Create("windows-close-1", this.rectTrans, Vector3.zero, false);
			}
			this.rectTrans.gameObject.SetActive(value);
		}
	}

	#endregion

	#region bgVisible

	public bool bgVisible
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.bg.enabled;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.bg.enabled = value;
		}
	}

	#endregion

	#region fgVisible

	public bool fgVisible
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.fg.enabled;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.fg.enabled = value;
		}
	}

	#endregion

	#endregion
}
