/*
 * Shows one mecha part as a clickable tile in the part grid. The owning group sets group and
 * partId, then calls RefreshLayout, which reads the part's row and column from the player's mecha
 * and places the tile. SetColor tints all six images from one colour. The toggle and label buttons
 * report only partId back to the group.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static UnityEngine.UI.CanvasScaler;
using static UnityEngine.UI.GridLayoutGroup;

public class UIMechaPartEntry : ManualBehaviour
{
    public UIMechaPartGroup group;
    public Image[] images;
    public RectTransform rectTrans;
    public UIButton toggleButton;
    public UIButton labelButton;
    public Text nameText;

    public int partId;
    public int _row;
    public int _posx;
    public string _name;
    public bool visible;

    /// <summary>
    /// Setting row or posx moves the tile on a 47-unit grid, with rows going downward: row 2 and
    /// posx 3 give (141, -94).
    /// </summary>
    public int row { get { return _row; } set { _row = value; rectTrans.anchoredPosition = new Vector2(posx * 47, -row * 47); } }
    public int posx { get { return _posx; } set { _posx = value; rectTrans.anchoredPosition = new Vector2(posx * 47, -row * 47); } }
    /// <summary>
    /// The width grows by 47 for each character after the first: a three-character label gives 45 +
    /// 94 = 139.
    /// </summary>
    public int width { get { return 45 + 47 * (nameText.text.Length - 1); } }

    public void SetNameText(string _namestr)
    {
        nameText.text = _namestr;
        _name = _namestr;
        // Centres the label over the tile minus an 18-unit offset: one character gives x 10.5,
        // three give (39 + 94 - 18) / 2 = 57.5.
        if (nameText.text.Length < 2) nameText.rectTransform.anchoredPosition = new Vector2((39f - 18f) / 2, 17f);
        else nameText.rectTransform.anchoredPosition = new Vector2((39f + 47f * (nameText.text.Length - 1) - 18f) / 2, 17f);
    }

    /// <summary>
    /// Scales RGB by em and picks the alpha from idx. idx 0 gives alpha 1, idx 1 gives color.a, and
    /// idx 2 gives 2·a − 1, so an alpha of 0.9 becomes 0.8.
    /// </summary>
    public Color ToUIColor(int idx, Color color, float em)
    {
        idx *= 3;
        return new Color(color.r * em, color.g * em, color.b * em, (3 - idx) / 3f + idx / 3f * color.a);
    }

    public void SetColor(Color color, bool em)
    {
        images[0].color = color;
        // When em is set, the first image is brightened threefold instead of keeping the plain
        // colour.
        if (em) images[0].color = ToUIColor(0, color, 3f);
        images[1].color = ToUIColor(0, color, 0.4f);
        images[2].color = ToUIColor(1, color, 1.7f);
        images[3].color = ToUIColor(1, color, 0.4f);
        images[4].color = ToUIColor(2, color, 1.7f);
        images[5].color = ToUIColor(2, color, 0.4f);
    }

    public void RefreshLayout()
    {
        this.row = group.mechaEditor.mainPlayer.mecha.parts[partId].row;
        this.posx = group.mechaEditor.mainPlayer.mecha.parts[partId].posx;
    }

    public override void _OnRegEvent()
    {
        base._OnRegEvent();
        toggleButton.onClick += OnToggleButtonClick;
        labelButton.onClick += OnLabelButtonClick;
    }

    public override void _OnUnregEvent()
    {
        base._OnUnregEvent();
        toggleButton.onClick -= OnToggleButtonClick;
        labelButton.onClick -= OnLabelButtonClick;
    }


    public void OnToggleButtonClick(int obj)
    {
        group.OnEntryToggleClick(partId);
    }

    public void OnLabelButtonClick(int obj)
    {
        group.OnEntryClick(partId);
    }

}
