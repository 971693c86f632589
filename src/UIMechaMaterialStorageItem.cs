/*
 * One row of the material storage list, showing an item's count and cost with a background that
 * alternates by row. The row counts as selected when the group's selectedItemId equals its item,
 * and clicking it passes the item to the group.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIMechaMaterialStorageItem : MonoBehaviour
{
    [SerializeField] public UIMechaMatsGroup matsGroup;
    [SerializeField] public RectTransform rectTrans;
    [SerializeField] public Image bgImage;
    [SerializeField] public Image iconImage;
    [SerializeField] public Text countText;
    [SerializeField] public Text costText;

    [SerializeField] public Color positiveColor;
    [SerializeField] public Color negativeColor;
    [SerializeField] public Color whiteColor;
    [SerializeField] public Color redColor;
    [SerializeField] public Color bgColor0;
    [SerializeField] public Color bgColor1;
    [SerializeField] public Color bgColor2;

    public int index;
    public int itemId;
    public int count;
    public int cost;
    public bool selected { get { return matsGroup.selectedItemId == itemId; } }

    public void SetIndex(int _index)
    {
        index = _index;
    }

    public void SetStorage(int _itemId, int _count, int _cost)
    {
        itemId = _itemId;
        count = _count;
        cost = _cost;
        // Text is refreshed only while the list view is shown. A hidden row just stores the values
        // until UpdateUI runs.
        if (matsGroup.foldGroup0.activeSelf)
        {
            UpdateUI();
        }
    }

    public void UpdateUI()
    {
        // Negative costs use negativeColor. The brightness test for the "m" suffix reads the
        // background colour as it was before this call sets it.
        costText.text = "<color=#" + ColorUtility.ToHtmlStringRGBA(cost < 0 ? negativeColor : positiveColor) + ">" + cost.Tom0000() + "</color><color=" + (bgImage.color.IsBright() ? "#000000" : "#FFFFFF") + ">m</color>";
        countText.text = count.Tom0000();
        countText.color = whiteColor;
        // Odd rows use bgColor0 and even rows bgColor1. The selected item's row overrides both
        // with bgColor2.
        bgImage.color = index % 2 == 1 ? bgColor0 : bgColor1;
        if (matsGroup.selectedItemId == itemId) bgImage.color = bgColor2;
    }

    public void OnButtonClick()
    {
        matsGroup.OnStorageItemClick(itemId);
    }
}
