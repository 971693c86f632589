/*
 * Builds a small tooltip with an optional icon, a title and a sub text from a TipSettings value,
 * and sizes its frame to the text. Create instantiates a prefab copy and calls SetTip. SetTip
 * first writes the texts and icon through UpdateText and only then measures them, because the
 * sizing reads the text lengths, the sprite and the text generators that UpdateText has just
 * filled. The frame width comes from settings.width or the title's measured width, plus 40 on each
 * side. The height adds the sub text, a floor for the icon, and 10 above and below.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UISimpleGeneralTip : MonoBehaviour
{
    [SerializeField]
    public Image tipImage;

    [SerializeField]
    public Text titleComp;

    [SerializeField]
    public Text subTextComp;

    [SerializeField]
    public RectTransform trans;
    public struct TipSettings
    {
        public bool topLevel;

        public int itemId;

        public Sprite tipSprite;

        public string tipTitle;

        public string tipText;

        public int corner;
        public Vector2 offset;
        /// <summary>
        /// 0 sizes the tip to the title's measured width; any other value fixes the content width.
        /// </summary>
        public int width;

        // Where the tip turns back inside the screen: its pivot and offset then, and whether it skips that test.
        public bool noTestWhenRebound;
        public Vector2 reboundPivot;
        public Vector2 reboundOffset;
    }

    public int kPaddingX;

    public int kPaddingY;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetTip(ref UISimpleGeneralTip.TipSettings settings, Transform parent, string titleFormatStr, string subTextFormatStr)
    {
        this.UpdateText(ref settings, titleFormatStr, subTextFormatStr);
        this.gameObject.SetActive(true);
        // Both paddings are overwritten on every call, so values set in the inspector are not
        // kept.
        this.kPaddingX = 40;
        this.kPaddingY = 10;
        // topLevel puts the tip under the game's shared top tip layer instead of the given parent.
        if (settings.topLevel)
        {
            this.trans.SetParent(UIRoot.instance.uiGame.tipTop);
        }
        else
        {
            this.trans.SetParent(parent);
        }
        RectTransform rectTransform = this.titleComp.rectTransform;
        Text text = this.titleComp;
        int width = settings.width;
        this.titleComp.rectTransform.anchoredPosition = new Vector2(0, 0);
        rectTransform.sizeDelta = new Vector2((float)this.kPaddingX, (float)this.kPaddingY);
        float num = (float)this.kPaddingX;
        rectTransform.sizeDelta = new Vector2(num, (float)this.kPaddingY);
        // Content size before padding: the width comes from the title text or settings.width, and
        // the height from the title text, each rounded up.
        if (width == 0)
        {
            this.trans.sizeDelta = new Vector2((float)((int)Math.Ceiling((double)text.cachedTextGenerator.rectExtents.width)), (float)((int)Math.Ceiling((double)text.cachedTextGenerator.rectExtents.height)));
        }
        else
        {
            this.trans.sizeDelta = new Vector2((float)width, (float)((int)Math.Ceiling((double)text.cachedTextGenerator.rectExtents.height)));
        }
        // The sub text takes the content width, then its height is set from its preferred height
        // at that width.
        this.subTextComp.rectTransform.sizeDelta = new Vector2((float)((int)Math.Ceiling((double)this.trans.sizeDelta.x)), this.subTextComp.rectTransform.sizeDelta.y);
        this.subTextComp.rectTransform.sizeDelta = new Vector2(this.subTextComp.rectTransform.sizeDelta.x, (float)((int)Math.Ceiling((double)this.subTextComp.preferredHeight)));
        this.subTextComp.rectTransform.anchoredPosition = new Vector2(0, 0);
        // The icon sits at (30, -27), the y being -(10 * 2) - 7, with a fixed 60 by 60 size.
        this.tipImage.rectTransform.anchoredPosition = new Vector2((float)30, (float)(-(float)this.kPaddingY * 2 - 7));
        this.tipImage.rectTransform.sizeDelta = new Vector2(60f, 60f);
        RectTransform rectTransform2 = this.trans;
        Vector2 vector = this.trans.sizeDelta;
        // A sub text of 0 or 1 characters counts as absent throughout the sizing.
        bool flag = this.subTextComp.text.Length > 1;
        float num2 = (float)this.kPaddingX;
        if (flag)
        {
            vector = new Vector2(vector.x, (float)((int)Math.Ceiling((double)vector.y)) + this.subTextComp.rectTransform.sizeDelta.y);
        }
        // With an icon, the content is at least 90 tall counting the sub text, and both texts move
        // 72 to the right to clear it.
        if (this.tipImage.sprite != null)
        {
            if (this.subTextComp == null || this.subTextComp.text.Length <= 1)
            {
                vector = new Vector2(vector.x, 90f);
            }
            else
            {
                if ((float)((int)Math.Ceiling((double)vector.y)) < 90f - this.subTextComp.rectTransform.sizeDelta.y)
                {
                    vector = new Vector2(vector.x, 90f - this.subTextComp.rectTransform.sizeDelta.y);
                }
                else
                {
                    vector = new Vector2(vector.x, (float)((int)Math.Ceiling((double)vector.y)));
                }
            }
            this.titleComp.rectTransform.anchoredPosition = new Vector2(72f, 0f);
            this.subTextComp.rectTransform.anchoredPosition = new Vector2(72f, (float)this.kPaddingY - 2f);
        }
        // Extra height below: the sub text height plus 5, and 2 more when there is no icon.
        float num3 = 0f;
        if (this.subTextComp != null && this.subTextComp.text.Length > 1)
        {
            num3 = this.subTextComp.rectTransform.sizeDelta.y + 5f;
            if (this.tipImage.sprite == null)
            {
                num3 += 2f;
            }
        }
        // Example: width 200, title height 20, no sub text and no icon give content (200, 20),
        // then a frame of 200 + 40 * 2 = 280 by 20 + 10 * 2 = 40. With an icon the height becomes
        // 90 + 20 = 110.
        float num4 = vector.x + num2 * 2f;
        float num5 = vector.y + (float)(this.kPaddingY * 2) + num3;
        rectTransform2.sizeDelta = new Vector2((float)((int)Math.Ceiling((double)num4)), (float)((int)Math.Ceiling((double)num5)));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateText(ref UISimpleGeneralTip.TipSettings settings, string titleFormatStr, string subTextFormatStr)
    {
        // No sprite hides the icon object, and SetTip then sees tipImage.sprite as null.
        if (settings.tipSprite == null)
        {
            this.tipImage.sprite = null;
            this.tipImage.gameObject.SetActive(false);
        }
        else
        {
            this.tipImage.sprite = settings.tipSprite;
            this.tipImage.gameObject.SetActive(true);
        }
        if (settings.tipTitle != null)
        {
            this.titleComp.text = titleFormatStr.Formatted(settings.tipTitle);
        }
        else
        {
            this.titleComp.text = "";
        }
        // An empty tipText clears the sub text. Otherwise subTextFormatStr wraps it, unless that
        // format is null or whitespace, in which case tipText is used as is.
        if (settings.tipText != "")
        {
            this.subTextComp.text = (string.IsNullOrWhiteSpace(subTextFormatStr) ? settings.tipText : subTextFormatStr.Formatted(settings.tipText));
            return;
        }
        this.subTextComp.text = "";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static UISimpleGeneralTip Create(ref UISimpleGeneralTip.TipSettings settings, UISimpleGeneralTip prefab, Transform parent, string titleFormatStr, string subTextFormatStr)
    {
        UISimpleGeneralTip uisimpleGeneralTip = Instantiate<UISimpleGeneralTip>(prefab);
        uisimpleGeneralTip.SetTip(ref settings, parent, titleFormatStr, subTextFormatStr);
        return uisimpleGeneralTip;
    }
}
