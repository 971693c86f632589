/*
 * Shows an item or vein icon with a count label and exposes the panel's and icon's anchored
 * positions as properties. Set goes through SetPropertyIcon, which sends ids 6005 and 6006 to
 * SetVeinIcon and looks every other id up in LDB.items, then formats the count either abbreviated
 * through UIItemTip or with grouped digits. visible toggles the GameObject and plays an open or
 * close sound only when the state actually changes, while bgVisible and fgVisible toggle their
 * Image components.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;
using System.Text;

public class UIIconCount : MonoBehaviour
{
	public RectTransform rectTrans;
	public RectTransform iconRect;
	public Image iconImage;
	public Text countText;
	public Image bg;
	public Image fg;

	// The parent the icon goes back under when it is released, and its place in the list that shows it (-1: none).
	public Transform originalParent;
	public int index = -1;
	
	/// <summary>
	/// Created on first need with capacity 64 and emptied before each use, so one builder is reused
	/// across calls.
	/// </summary>
	public StringBuilder sb;

	#region Property

	public Vector2 position
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
		get { return this.rectTrans.anchoredPosition; }
        [MethodImpl(MethodImplOptions.NoInlining)]
		set { this.rectTrans.anchoredPosition = value; }
	}

	/// <summary>
	/// The x and y setters replace one component of anchoredPosition and keep the other, and iconX
	/// and iconY do the same for iconRect.
	/// </summary>
	public float x
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
		get { return this.rectTrans.anchoredPosition.x; }
        [MethodImpl(MethodImplOptions.NoInlining)]
		set { this.rectTrans.anchoredPosition = new Vector2(value, this.rectTrans.anchoredPosition.y); }
	}

	public float y
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
		get { return this.rectTrans.anchoredPosition.y; }
        [MethodImpl(MethodImplOptions.NoInlining)]
		set { this.rectTrans.anchoredPosition = new Vector2(this.rectTrans.anchoredPosition.x, value); }
	}

	public float iconX
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
		get { return this.iconRect.anchoredPosition.x; }
        [MethodImpl(MethodImplOptions.NoInlining)]
		set { this.iconRect.anchoredPosition = new Vector2(value, this.iconRect.anchoredPosition.y); }
	}

	public float iconY
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
		get { return this.iconRect.anchoredPosition.y; }
        [MethodImpl(MethodImplOptions.NoInlining)]
		set { this.iconRect.anchoredPosition = new Vector2(this.iconRect.anchoredPosition.x, value); }
	}

	#endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Set(int iconId, int count, int incLevel, bool KMG = true, bool omitCount = false)
	{
        this.SetPropertyIcon(iconId, count, true);
		// Zero shows "+" in white; other counts keep the current colour, abbreviated when KMG is
		// true and fully digit-grouped otherwise.
		if (count == 0)
		{
			this.SetCountText(count);
            countText.color = Color.white;
		}
		else if (KMG)
		{
			this.SetCountText(count);
		}
		else
		{
			this.SetCountTextN0(count);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPropertyIcon(int itemId, int count, bool small = true)
	{
		// Vein ids return early, so the white reset below is skipped and the vein tint stays.
		if (itemId == 6006 || itemId == 6005)
		{
			this.SetVeinIcon(itemId, count);
			return;
		}
		// The item path resets the colour to white, clearing any tint a previous vein icon left.
		iconImage.enabled = true;
		iconImage.color = Color.white;
		Sprite itemIcon = LDB.items.Select(itemId).iconSprite;
		iconImage.sprite = itemIcon;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetCountTextN0(int count)
	{
		// "N0" groups thousands and drops decimals using the current culture, so 12345 becomes
		// 12,345 in English.
		countText.text = count.ToString("N0");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetCountTextN0(int count, Color color)
	{
        countText.color = color;
		countText.text = count.ToString("N0");
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetCountText(int count)
	{
		// Zero returns "+" before the builder is touched.
		if (count == 0)
		{
			countText.text = "+";
			return;
		}
		if (sb == null)
			sb = new StringBuilder(64);
		sb.Length = 0;
		UIItemTip.AppendCountString(sb, UIItemTip.castCommaK, count);
        countText.text = sb.ToString();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetVeinIcon(int veinType, int count)
    {
        iconImage.enabled = true;
		// 6005 uses veinProtos[1] and 6006 uses veinProtos[2], each with its own tint; any other
		// id gets veinProtos[1] with the colour unchanged.
		if (veinType == 6005)
		{
			iconImage.sprite = GameMain.data.veinProtos[1].iconSprite;
            iconImage.color = RectTransformExtension.sColor8F8FFF;
            return;
		}
		else if (veinType == 6006)
		{
			iconImage.sprite = GameMain.data.veinProtos[2].iconSprite;
            iconImage.color = RectTransformExtension.sColor40FF9A;
            return;
		}
        iconImage.sprite = GameMain.data.veinProtos[1].iconSprite;
    }

	#region New Property

	#region visible

	public bool visible
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
		get
        {
			// activeSelf is read, so this stays true even while a parent is inactive.
			return this.rectTrans.gameObject.activeSelf;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
		set
        {
			// Sounds play only on a real change; setting the same value again is silent.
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

	/// <summary>
	/// bgVisible and fgVisible switch the Image component only, leaving the GameObject active.
	/// </summary>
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
