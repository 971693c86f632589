/*
 * Builds the grid of part tiles for the mecha editor and routes their clicks to the editor and the
 * inspector. Each slot of the active layout table holds a part id in x and two colour indices in y
 * and z. The editor's artisan_mode chooses which table is active. OnSelectedPartChange walks the
 * slots four per row, for as many 47-unit rows as the height allows, and fills or parks one entry
 * per slot. Changing the height reruns that walk. Toggling a tile hides or shows the part, has the
 * editor reapply hidden state to the model, and then redraws the grid.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMechaPartGroup : ManualBehaviour
{
    public UIMechaEditor mechaEditor;
    public RectTransform rectTrans;
    [SerializeField] public UnityEngine.UI.Button disableAllButton;
    [SerializeField] public UnityEngine.UI.Button enableAllButton;
    [SerializeField] public UnityEngine.UI.Button foldButton;
    [SerializeField] public UnityEngine.UI.Button expandButton;
    public RectTransform disableAllButtonTrans;
    public RectTransform enableAllButtonTrans;
    public RectTransform foldButtonTrans;
    public RectTransform expandButtonTrans;
    public Image selectBgImage;
    public UIMechaPartInspector inspector;
    public UIMechaPartEntry entryPrefab;

    public IntVector4[] generalLayouts;
    public IntVector4[] germanLayouts;
    public UIMechaPartEntry[] entries;

    public MechaArmorModel mechaModel;

    /// <summary>
    /// Switches between the two layout tables. The entries array must match the chosen table's
    /// length, and _OnInit enforces this.
    /// </summary>
    public IntVector4[] useLayouts { get { return mechaEditor.artisan_mode ? germanLayouts : generalLayouts; } }

    public float _height;
    public float _posY;
    /// <summary>
    /// Only a changed height redraws the grid, so assigning the same value again does nothing.
    /// </summary>
    public float height { get { return _height; } set { var cache = _height; _height = value; if (cache != value) OnSelectedPartChange(); } }
    /// <summary>
    /// Moving the group also shifts the disable-all and enable-all buttons by the same Y, so they
    /// keep fixed offsets from it.
    /// </summary>
    public float posY { get { return _posY; } set { var cache = _posY; _posY = value; if (cache != value) { rectTrans.anchoredPosition = new Vector2(40, _posY); disableAllButtonTrans.anchoredPosition = new Vector2(3, -82 + _posY); enableAllButtonTrans.anchoredPosition = new Vector2(48, 1 + _posY); } } }
    public bool expand;
    public bool fullExpanded { get { return height >= GetComponent<RectTransform>().anchoredPosition.y; } }

    public override void _OnCreate()
    {
        base._OnCreate();

        Color color = new Color(0, 0.898f, 0.898f, 0.9f);
        color.a = 0.9f;
        selectBgImage.color = color;
    }

    public override void _OnDestroy()
    {
        for (int i = 0; i < entries.Length; i++)
        {
            entries[i]?._Destroy();
        }

        base._OnDestroy();
    }

    public override bool _OnInit()
    {
        // Entries are rebuilt only when the array is missing or its length differs from the layout
        // count. Old instances are destroyed first, then one entry is instantiated under this
        // transform for each layout slot.
        if (entries == null || entries.Length != useLayouts.Length)
        {
            for (int i = 0; i < entries?.Length; i++)
            {
                entries[i]?._Destroy();
            }

            entries = new UIMechaPartEntry[useLayouts.Length];
            for (int i = 0; i < entries.Length; i++)
            {
                entries[i] = Instantiate(entryPrefab, transform);
            }
        }

        return base._OnInit();
    }

    public override void _OnFree()
    {
        if (entries != null)
        {
            for (int i = 0; i < entries.Length; i++)
            {
                entries[i]?._Destroy();
            }
        }
        base._OnFree();
    }

    public override void _OnRegEvent()
    {
        base._OnRegEvent();
        disableAllButton.onClick.AddListener(OnDisableAllButtonClick);
        enableAllButton.onClick.AddListener(OnEnableAllButtonClick);
        foldButton.onClick.AddListener(OnFoldButtonClick);
        expandButton.onClick.AddListener(OnExpandButtonClick);
    }

    public override void _OnUnregEvent()
    {
        base._OnUnregEvent();
        disableAllButton.onClick.RemoveListener(OnDisableAllButtonClick);
        enableAllButton.onClick.RemoveListener(OnEnableAllButtonClick);
        foldButton.onClick.RemoveListener(OnFoldButtonClick);
        expandButton.onClick.RemoveListener(OnExpandButtonClick);
    }

    public override void _OnOpen()
    {
        base._OnOpen();
    }

    public override void _OnClose()
    {
        base._OnClose();
    }

    public override void _OnUpdate()
    {
    }

    public override void _OnLateUpdate()
    {
    }

    public void UpdateTopButtons(bool hasDisable, bool hasEnable)
    {
        disableAllButton.gameObject.SetActive(hasDisable);
        enableAllButton.gameObject.SetActive(hasEnable);
    }

    public void OnSelectedPartChange()
    {
        MechaParts parts = mechaEditor.mainPlayer.mecha.parts;

        int q = 0;
        // The row count comes from float division, so any remainder adds a whole row: a height of
        // 100 gives rows 0, 1 and 2, which is twelve slots.
        for (int i = 0; i < _height / 47; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                var v = useLayouts[q];
                // A slot whose part id is 0 or less holds no part. Its entry, if one exists, is
                // moved far off-screen rather than deactivated.
                if (v.x > 0)
                {
                    if (entries[q] == null) entries[q] = GameObject.Instantiate(entryPrefab, transform);
                    var entry = entries[q];
                    var color = parts.batch[v.x].GetColor(v.y, v.z);
                    // A tile is emphasised only when its part is the selected one and its colour
                    // index matches the colour card currently selected.
                    entry.SetColor(color, parts.selectedIndex == v.x && v.y == mechaEditor.UITitleGroup.colorCards.currentSelector);
                    var p = parts.Find(v.x);
                    entry.group = this;
                    entry.partId = v.x;
                    entry.RefreshLayout();
                    // Parts 13, 14 and 15 show only 1, 2 or 3, written straight to the text
                    // without SetNameText's repositioning. When one of those three parts is
                    // selected, all three show their full names instead.
                    if ((v.x == 13 || v.x == 14 || v.x == 15) && (parts.selectedIndex < 13 || parts.selectedIndex > 15))
                    {
                        entry.nameText.text = (v.x - 12).ToString();
                    }
                    else
                    {
                        entry.SetNameText(p.name);
                    }
                    // The toggle tint shows visibility: dark for hidden parts, cyan for shown
                    // ones.
                    entry.toggleButton.GetComponent<Image>().color = p.isHidden ? new Color32(0, 0, 0, 200) : new Color32(98, 255, 255, 200);
                    entry.gameObject.SetActive(true);
                }
                else
                {
                    if (entries[q] != null) entries[q].rectTrans.anchoredPosition = new Vector2(-10000, 0);
                }

                q++;
            }
        }

    }

    public void OnEntryToggleClick(int partId)
    {
        MechaParts parts = mechaEditor.mainPlayer.mecha.parts;
        // Flips the part's hidden flag. The editor then reapplies hidden state to the model before
        // the grid is redrawn with the new toggle colours.
        parts.Hide(partId, !parts.Find(partId).isHidden);
        mechaEditor.ResetModelHidden();
        OnSelectedPartChange();
    }

    public void OnEntryClick(int partId)
    {
        inspector.SetSelectedPartId(partId);
    }

    public void OnDisableAllButtonClick()
    {
        mechaEditor.DoSwitchAllParts(false);
    }

    public void OnEnableAllButtonClick()
    {
        mechaEditor.DoSwitchAllParts(true);
    }

    /// <summary>
    /// Both the fold and expand buttons flip the same expand flag, and nothing in this class reads
    /// that flag.
    /// </summary>
    public void OnFoldButtonClick()
    {
        expand = !expand;
    }

    public void OnExpandButtonClick()
    {
        expand = !expand;
    }

}
