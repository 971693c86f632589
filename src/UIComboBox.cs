/*
 * Implements a drop-down selection box: an InputField shows the chosen entry from Items, and a
 * list of item buttons built by UpdateItems opens below it. Setting itemIndex clamps the value,
 * raises onItemIndexChange, copies the item text into the field and calls RepositionContent to
 * size and scroll the list. Setting isDroppedDown calls Layout.CanvasPushState or CanvasPopState
 * once per real change, then shows or hides the list through SetState. Update closes the list
 * whenever the input field stops being the Event System's selected object, and OnSelect reads the
 * index that UpdateItems stored in each item's UIData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class UIComboBox : MonoBehaviour {
    [SerializeField] public InputField m_Input;
    [SerializeField] public Text m_Text;
    [SerializeField] public RectTransform m_DropDownList;
    [SerializeField] public RectTransform m_DropDownContent;
    /// <summary>
    /// Used as the first item node itself: UpdateItems writes Items[0] into this object instead of
    /// cloning it, and later items are clones of m_ListItemRes.
    /// </summary>
    [SerializeField] public Text m_EmptyItemRes;
    [SerializeField] public Button m_ListItemRes;
    [SerializeField] public Image m_SelectionBG;
    [SerializeField] public Scrollbar m_Scrollbar;
    /// <summary>
    /// Update writes this to m_Input.interactable every frame, and OnInputSubmit ignores
    /// submissions while it is false.
    /// </summary>
    public bool CanInput = false;
    /// <summary>
    /// When set, UpdateItems adds a second listener to each item that closes the list after the
    /// toggle listener has run.
    /// </summary>
    public bool DoubleClickChange = false;
    /// <summary>
    /// ItemHeight plus ItemPadding is the row step in RepositionContent; with the defaults 10 and
    /// 5, each row takes 15 units.
    /// </summary>
    public int ItemPadding = 5;
    public int ItemHeight = 10;
    /// <summary>
    /// Caps the dropped list's height in rows: with 12 items and the default 5, the list is 5 rows
    /// tall.
    /// </summary>
    public int DropDownCount = 5;
    /// <summary>
    /// When true, Start and every SetState assign itemIndex to itself, which refreshes the text and
    /// layout without changing the index.
    /// </summary>
    public bool InitItemIndexSelf = true;
    public int StartItemIndex = 0;
    /// <summary>
    /// When set, every reposition moves the parent to the end of its sibling order, so it draws
    /// over its siblings.
    /// </summary>
    public bool parentSibling = false;
    public bool mouseWheelScroll = false;
    public bool translated = false;
    public bool autoWidth = false;
    [SerializeField] public RectTransform m_AutoWidthTrans;
    public int autoWidthAdd = 0;
    public SubmitEvent onSubmit;
    public ChangeEvent onItemIndexChange;
    public ItemIndexChangedEvent onItemIndexChanged = new ItemIndexChangedEvent();
    public List<string> Items = new List<string>();
    public List<int> ItemsData = new List<int>();
    public List<Button> ItemButtons = new List<Button>();
    /// <summary>
    /// -1 means nothing is selected; the itemIndex setter keeps the value within -1..Items.Count-1.
    /// </summary>
    public int _itemIndex = -1;
    /// <summary>
    /// Only OnDisable writes this directly; everywhere else goes through isDroppedDown, so push and
    /// pop calls stay paired.
    /// </summary>
    public bool _isDroppedDown = false;
    /// <summary>
    /// Time.time of the last accepted toggle, used to drop clicks that arrive within 0.4 s of it.
    /// </summary>
    public float lastClickTime = 0;
    public string text {
        get { return m_Input.text; }
        set { m_Input.text = value; }
    }
    public int itemIndex {
        get { return _itemIndex; }
        set {
            // With 3 items, a value of 7 becomes 2 and a value of -5 becomes -1.
            var val = Mathf.Clamp(value, -1, Items.Count - 1);
            if (val != _itemIndex) {
                _itemIndex = val;
                if (onItemIndexChange != null)
                    onItemIndexChange.Invoke(this, _itemIndex);
                onItemIndexChanged.Invoke(val >= 0 ? Items[val] : "");
            }
            // The text is rewritten even when the index did not change, so assigning the same
            // index refreshes the field; at -1 the field keeps its text.
            if (_itemIndex != -1)
                text = Items[_itemIndex];
            RepositionContent();
        }
    }
    public bool isDroppedDown {
        get { return _isDroppedDown; }
        set {
            // Only a real change pushes or pops, so the Layout state count stays balanced with the
            // number of open lists.
            if (_isDroppedDown != value) {
                _isDroppedDown = value;
                if (_isDroppedDown)
                    Layout.CanvasPushState(1);
                else
                    Layout.CanvasPopState(1);
            }
            // Runs on every assignment, including same-value ones, which Start relies on to sync
            // the list's visibility.
            SetState();
        }
    }
    public void Translate() {
    }
    public void Awake() {
        translated = false;
    }
    public void Start() {
        // The self-assignment keeps the flag but runs SetState, so the drop-down object matches
        // the initial flag.
        isDroppedDown = isDroppedDown;
        if (InitItemIndexSelf)
            itemIndex = itemIndex;
    }
    public void OnDisable() {
        // Pops the pushed state and clears the backing field directly, so a disabled box does not
        // leave its Layout state pushed.
        if (isDroppedDown) {
            Layout.CanvasPopState(1);
            _isDroppedDown = false;
        }
    }
    public void Update() {
        // Translate runs once per Awake, on the first Update after it.
        if (!translated) {
            translated = true;
            Translate();
        }
        // The list stays open only while the input field is selected; a click on anything else
        // closes it on the next frame.
        var click_dropdown_btn = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == m_Input.gameObject;
        if (!click_dropdown_btn && isDroppedDown) {
            isDroppedDown = false;
        }
        if (CanInput)
            m_Input.interactable = true;
        else
            m_Input.interactable = false;
    }
    /// <summary>
    /// Rebuilds the buttons for Items and names each node item_N, so RepositionContent can parse N
    /// back from the selected object's name.
    /// </summary>
    public void UpdateItems() {
        if (ItemButtons.Count == 0) {
            m_EmptyItemRes.gameObject.SetActive(true);
            ItemButtons.Add(m_EmptyItemRes.gameObject.GetComponent<Button>());
        }
        else {
            foreach (var i in ItemButtons)
                if (i.gameObject != m_EmptyItemRes.gameObject)
                    DestroyImmediate(i.gameObject);
            ItemButtons.Clear();
        }
        var j = 0;
        foreach (var s in Items) {
            GameObject itemNode;
            if (j == 0)
                itemNode = m_EmptyItemRes.gameObject;
            else
                itemNode = Instantiate(m_ListItemRes.gameObject, m_DropDownContent, false);
            var text = itemNode.GetComponent<Text>();
            var btn = itemNode.GetComponent<Button>();
            text.text = s;
            // A UIData already on the node is passed by ref to ReplaceDestroy together with a
            // newly added UIData; a node without one simply gets a new one.
            var data = itemNode.GetComponent<UIData>();
            if (data != null)
                this.ReplaceDestroy(ref data, itemNode.AddComponent<UIData>());
            else
                data = itemNode.AddComponent<UIData>();
            var item_index = j;
            // This index is what OnSelect later reads to set itemIndex.
            data.index = item_index;
            // Item buttons toggle the list and choose their item through OnSelect with the node's
            // UIData.
            btn.onClick.AddListener(delegate { OnPopButtonClick(); });
            btn.onClick.AddListener(delegate { OnSelect(data); });
            if (DoubleClickChange)
                btn.onClick.AddListener(delegate { OnPopButtonDoubleClick(); });
            itemNode.SetActive(true);
            itemNode.name = "item_" + j.ToString();
            ItemButtons.Add(btn);
            j++;
        }
        RepositionContent();
    }
    public void SetState() {
        m_DropDownList.gameObject.SetActive(isDroppedDown);
        // An empty Items list cannot stay open: the nested setter call pops the state and runs
        // SetState again, which hides the list.
        if (isDroppedDown && Items.Count == 0)
            isDroppedDown = false;
        if (InitItemIndexSelf)
            itemIndex = itemIndex;
    }
    public void OnPopButtonClick() {
        // A toggle within 0.4 s of the last accepted one is ignored, so clicks at 1.0 s and 1.3 s
        // toggle once.
        if (Time.time - lastClickTime <= 0.4f)
            return;
        lastClickTime = Time.time;
        isDroppedDown = !isDroppedDown;
    }
    public void OnPopButtonDoubleClick() {
        isDroppedDown = false;
    }
    public void OnSelect(UIData data) {
        // Moves the selection to the combo box's own object before the list closes, so the clicked
        // item is no longer the Event System's selection.
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(gameObject);
        var item_index = data.index;
        itemIndex = item_index;
        isDroppedDown = false;
    }
    public void OnInputSubmit(string input_text) {
        if (!CanInput)
            return;
        // Typed text that matches an item exactly selects that item; otherwise the index stays,
        // and onSubmit still receives the raw text.
        var index = Items.IndexOf(input_text);
        if (index != -1)
            itemIndex = index;
        if (onSubmit != null)
            onSubmit.Invoke(this, itemIndex, input_text);
    }
    public void RepositionContent() {
        if (parentSibling && (transform.parent != null))
            transform.parent.SetAsLastSibling();
        var item = itemIndex;
        var drop = m_DropDownList;
        var content = m_DropDownContent;
        // Example: with ItemHeight 10, ItemPadding 5, 8 items, DropDownCount 5 and itemIndex 2,
        // the step is 15, pos is 30, real_height is 120 and drop_height is 75.
        var item_height = ItemHeight + ItemPadding;
        var pos = item * item_height;
        var real_height = Items.Count * item_height;
        var drop_height = Mathf.Min(Items.Count, DropDownCount) * item_height;
        drop.anchorMax = drop.anchorMin = new Vector2(0, 1);
        drop.pivot = new Vector2(0, 1);
        drop.sizeDelta = new Vector2(drop.sizeDelta.x, drop_height);
        var delta = content.anchoredPosition;
        // drop_height never exceeds real_height, so this branch runs only when every item fits
        // (Items.Count at most DropDownCount) and mouseWheelScroll is on; with the numbers above,
        // 75-120+5 is negative.
        if (drop_height - real_height + ItemPadding > 0 && mouseWheelScroll) {
            drop.sizeDelta = new Vector2(drop.sizeDelta.x, drop_height);
            // p = 1 - drop_height/(real_height+padding): with 3 items, 45/50 gives p 0.1, so the
            // content is raised by floor(0.1 times the list height).
            var p = Mathf.Lerp(1, 0, drop_height / (float)(real_height + ItemPadding));
            content.anchoredPosition = Vector2.up * Mathf.Floor(p * this.m_DropDownList.rect.height);
        }
        else {
            // The list keeps drop_height and the content's y becomes -pos: pos 30 gives y -30,
            // and itemIndex -1 gives pos -15 and y 15.
            drop.sizeDelta = new Vector2(drop.sizeDelta.x, drop_height);
            delta.y = -pos;
            content.anchoredPosition = delta;
        }
        {
            var drop_width = drop.rect.width;
            // When autoWidth is set, the list is widened to m_AutoWidthTrans's minimum layout
            // width plus autoWidthAdd, and is never narrowed here.
            if (autoWidth) {
                var new_width = Mathf.Max(drop_width, autoWidthAdd + LayoutUtility.GetMinWidth(m_AutoWidthTrans));
                if (new_width != drop_width)
                    drop.sizeDelta = new Vector2(new_width, drop.sizeDelta.y);
                drop.sizeDelta = new Vector2(drop.sizeDelta.x, drop.sizeDelta.y);
            }
            m_SelectionBG.rectTransform.sizeDelta = new Vector2(content.sizeDelta.x, 0);
            // m_AutoWidthTrans takes the list's final height.
            m_AutoWidthTrans.sizeDelta = new Vector2(m_AutoWidthTrans.sizeDelta.x, drop.sizeDelta.y);
        }
        var select = -1;
        if (EventSystem.current.currentSelectedGameObject) {
            // Recovers N from a selected object named like item_3; a name without exactly one
            // underscore, or with a suffix that is not a number, leaves select at -1.
            var index_str = EventSystem.current.currentSelectedGameObject.name.Split('_');
            if (index_str.Length == 2) {
                var parse = int.TryParse(index_str[1], out int index);
                if (parse)
                    select = index;
            }
        }
        // With the numbers above, the first argument is 1 + 2(-30/75) = 0.2, t is 75/125 = 0.6,
        // and the scrollbar value is 0.08.
        if (select != -1 && drop_height != real_height + ItemPadding && !mouseWheelScroll)
            m_Scrollbar.value = Mathf.LerpUnclamped(1 + 2 * ((float)(-item * item_height) / drop_height), 0, drop_height / (float)(real_height + ItemPadding));
    }
}
public partial class UIComboBox : IPointerClickHandler {
    // A click on the box selects its input field, which keeps the list open, and drops the list (or takes it up).
    public void OnPointerClick(PointerEventData eventData) {
        EventSystem.current.SetSelectedGameObject(m_Input.gameObject);
        OnPopButtonClick();
    }
    // The index of the chosen item (-1: none).
    public int CurItemIndex {
        get { return itemIndex; }
        set { itemIndex = value; }
    }
    // The warning shown under the box ("" for none).
    [SerializeField] public Text m_WarningText;
    [NonSerialized] public string _warningText = "";
    public string WarningText {
        get { return _warningText; }
        set {
            _warningText = value ?? "";
            if (m_WarningText != null) {
                m_WarningText.text = _warningText;
                m_WarningText.gameObject.SetActive(_warningText.Length > 0);
            }
        }
    }
    // Called whenever the chosen item changes.
    [NonSerialized] public Action _whenItemIndexChange;
    [NonSerialized] private bool whenItemIndexChangeHooked;
    public Action WhenItemIndexChange {
        get { return _whenItemIndexChange; }
        set {
            _whenItemIndexChange = value;
            if (!whenItemIndexChangeHooked) {
                if (onItemIndexChange == null)
                    onItemIndexChange = new ChangeEvent();
                onItemIndexChange.AddListener((box, index) => {
                    if (_whenItemIndexChange != null)
                        _whenItemIndexChange();
                });
                whenItemIndexChangeHooked = true;
            }
        }
    }
    // Raised by OnInputSubmit with the box, the index and the typed text.
    [Serializable]
    public class SubmitEvent : UnityEngine.Events.UnityEvent<UIComboBox, int, string> {
    }
    // The combo itself under the name the route panel reads, and its items with their names and data (a route panel
    // keeps an astro id as each item's data).
    public UIComboBox comboBox {
        get { return this; }
    }
    [NonSerialized] public List<UIDynamicListItem> items = new List<UIDynamicListItem>();
    // Other names of itemIndex and of its change, which hands the item's text.
    public int ItemIndex {
        get { return this.itemIndex; }
        set { this.itemIndex = value; }
    }
    // Raised by the itemIndex setter with the new item's text; a listener takes the text, or nothing.
    [Serializable]
    public class ItemIndexChangedEvent : UnityEngine.Events.UnityEvent<string> {
        public void AddListener(UnityEngine.Events.UnityAction call) {
            this.AddListener(delegate (string itemText) { call(); });
        }
    }
    // Raised by the itemIndex setter with the box and the new index.
    [Serializable]
    public class ChangeEvent : UnityEngine.Events.UnityEvent<UIComboBox, int> {
    }
    // Destroys the component held in old and puts fresh in its place.
    public void ReplaceDestroy(ref UIData old, UIData fresh) {
        if (old != null && old != fresh)
            Destroy(old);
        old = fresh;
    }

    // The box of the combo: the combo itself, with its list, index and input.
    public UIComboBox box {
        get { return this; }
    }

    // Whether the box takes input.
    public bool interactable {
        get { return CanInput; }
        set { CanInput = value; }
    }

    // The listeners hear the selected index again.
    public void UIEventSelectedIndex() {
        if (onItemIndexChange != null)
            onItemIndexChange.Invoke(this, _itemIndex);
        onItemIndexChanged.Invoke(_itemIndex >= 0 ? Items[_itemIndex] : "");
    }

    // The items of the list, and the button that drops it.
    public int allItemCount {
        get { return Items.Count; }
    }

    [SerializeField] public UIButton mainButton;

    // Which items are selected, one flag an item: the selected item's.
    public void GetAllSelected(ref bool[] selected) {
        if (selected == null || selected.Length != Items.Count)
            selected = new bool[Items.Count];
        for (int i = 0; i < selected.Length; i++)
            selected[i] = i == _itemIndex;
    }

    // The list is emptied and nothing is selected.
    public void ClearItems() {
        Items.Clear();
        ItemsData.Clear();
        _itemIndex = -1;
    }

    // The item goes at the list's end.
    public void AddItem(string item) {
        Items.Add(item);
    }

    // The box starts on the item of the index.
    public void Init(int index) {
        itemIndex = index;
    }

    // The signals a marker's fourth icon may show on, in their layout (none in the build).
    public struct SignalLayout {
        public int signalIndex;
    }

    public static SignalLayout[] signalsLayout = new SignalLayout[0];

    // The conversions of a marker note's words (numbers written in a base, words read out, the digital system's
    // words). The build has no word table, so each leaves the text as it is; nothing calls the marker
    // window's ProcessInput, their one caller.
    public static void ConvertWords_Digital(ref string text, DigitalSystem digitalSystem, int mode) {
    }

    public static void ConvertWords_Pronounce(ref string text, bool enable) {
    }

    public static void ConvertWords_Binary(ref string text, int minLength, int maxLength) {
    }

    public static void ConvertWords_Hexadecimal(ref string text, int minLength, int maxLength) {
    }
}
/// <summary>
/// Per-item payload for list and combo nodes: index is the node's position, the data fields carry
/// caller values, and selected drives sel_highlight.
/// </summary>
public class UIData : MonoBehaviour {
    public int index;
    public int sub_index;
    public bool _isSelected = false;
    public int int_data;
    public string text_data;
    public GameObject go_data;
    public Component com_data;
    public object data;
    [SerializeField] public GameObject sel_highlight;
    public bool selected
    {
        get { return _isSelected; }
        set
        {
            // The highlight changes only on a real change; with no sel_highlight, only the flag is
            // updated.
            if (value != _isSelected)
            {
                if (sel_highlight)
                    sel_highlight.SetActive(value);
                _isSelected = value;
            }
        }
    }
}
