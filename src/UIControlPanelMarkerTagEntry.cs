/*
 * Shows one marker tag at its precomputed position and width. Clicking it copies the truncated tag
 * text into the filter panel's tag input field.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIControlPanelMarkerTagEntry : MonoBehaviour
{
    [SerializeField] public UIControlPanelFilterPanel filter;
    [SerializeField] public UIButton button;
    [SerializeField] public RectTransform rect;
    [SerializeField] public Text tagText;

    [SerializeField] public MarkerEntryTagInfo tagInfo;



    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateTag()
    {
        rect.localPosition = tagInfo.pos;
        // Anchors are pinned to the parent's bottom-left corner, and the height is 30 scaled by
        // FourPixelScale.
        rect.anchorMin = new Vector2(0.0f, 0.0f);
        rect.anchorMax = new Vector2(0.0f, 0.0f);

        rect.sizeDelta = new Vector2(tagInfo.width, 30 * EUIUtils.FourPixelScale);
        tagText.text = tagInfo.truncateTag;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnTagClick()
    {
        filter.tagFilterInput.text = tagInfo.truncateTag;
    }
}
