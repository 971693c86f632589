/*
 * One cell in the blueprint inspector's material grid: it places itself by index, shows an item's
 * icon and count, colors its border from the item id and the enough flag, and passes left and
 * right clicks with its item id to the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBlueprintComponentItem : ManualBehaviour
{
    [SerializeField] public UIBlueprintInspector inspector;
    [SerializeField] public RectTransform rectTrans;
    [SerializeField] public UIButton button;
    [SerializeField] public Image iconImage;
    [SerializeField] public Text countText;
    [SerializeField] public Image borderImage;
    [SerializeField] public Color borderColor1;
    [SerializeField] public Color borderColor2;
    [SerializeField] public Color borderColor3;
    public int itemId;
    public int itemCount;
    public bool enough;
    public const int kMargin = 0;
    public const int kWidth = 46;
    public const int kHeight = 46;
    public const int kColCount = 8;
    public const int kFoundationItemId = 1131;
    /// <summary>
    /// Setting this resets y and z to 0.
    /// </summary>
    public int position { get { return (int)rectTrans.localPosition.x; } set { rectTrans.localPosition = new Vector3(value, 0, 0); } }

    public override void _OnCreate()
    {
    }

    public override void _OnDestroy()
    {
    }

    public override bool _OnInit()
    {
        button.onRightClick += OnRightClick;
        button.onClick += OnLeftClick;
        return true;
    }

    public override void _OnFree()
    {
    }

    public override void _OnRegEvent()
    {
    }

    public override void _OnUnregEvent()
    {
    }

    public override void _OnOpen()
    {
    }

    public override void _OnClose()
    {
    }

    public override void _OnUpdate()
    {
    }

    public int SetDisplay(int _index, int _itemId, int _itemCount, bool _enough)
    {
        // Eight 46-px columns. For example, index 10 is column 2, row 1, which gives (92, -46).
        rectTrans.localPosition = new Vector3((_index % kColCount) * (kMargin + kWidth), -(_index / kColCount) * (kMargin + kHeight), 0);
        itemId = _itemId;
        itemCount = _itemCount;
        enough = _enough;
        iconImage.sprite = LDB.items.itemContainer[_itemId]?.iconSprite;
        countText.text = _itemCount.ToString();
        RefreshBorderImageColor();
        // Returns the next index, so a caller can place cells one after another.
        return _index + 1;
    }

    public void SetEnoughDisplay(bool _enough)
    {
        enough = _enough;
        RefreshBorderImageColor();
    }

    public void OnRightClick(int obj)
    {
        inspector.OnRightClickMaterialItem(itemId);
    }

    public void OnLeftClick(int obj)
    {
       inspector.OnLeftClickMaterialItem(itemId);
    }

    public void RefreshBorderImageColor()
    {
        // The foundation id always gets colour 2, and any id above it always gets colour 3. Only
        // lower ids depend on enough: colour 1 if enough, else colour 3.
        if (this.itemId == kFoundationItemId)
        {
            borderImage.color = borderColor2;
        }
        else if (this.itemId > kFoundationItemId)
        {
            borderImage.color = borderColor3;
        }
        else if (enough)
        {
            borderImage.color = borderColor1;
        }
        else
        {
            borderImage.color = borderColor3;
        }
    }
}
