/*
 * Implements a scrollable grid list of UIData nodes cloned from m_ItemRes into a GridLayoutGroup
 * inside a ScrollRect. Items holds the nodes in display order, and ReorderItemIndex keeps each
 * node's index and item_N name equal to its position. Selections holds the chosen nodes in the
 * order they were picked, and _lastSelNode holds the latest one. Every add, insert or remove
 * resizes the content panel at once and queues a delayed reposition that scrolls back to the top.
 * Update reapplies grid settings when they are edited, and OnSelect turns clicks into selection
 * changes plus click or double-click events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[ExecuteInEditMode]
public partial class UIListView : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
    [SerializeField] public ScrollRect m_ScrollRect;
    [SerializeField] public GridLayoutGroup m_ContentPanel;
    [SerializeField] public GameObject m_Corner;
    [SerializeField] public UIData m_ItemRes;
    public bool HorzScroll;
    public bool VertScroll;
    public RectOffset Padding;
    public int ColumnCount;
    public int ColumnWidth;
    public int RowHeight;
    public int ColumnSpacing;
    public int RowSpacing;
    /// <summary>
    /// 1 means single selection; above 1, the oldest selection is dropped once the cap is reached;
    /// 0 or less means no cap. When positive, it also limits how many items ResizeContentPanel
    /// counts for the height.
    /// </summary>
    public int MaxSelectionCount;
    /// <summary>
    /// When set, clicking a selected node deselects it.
    /// </summary>
    public bool ClickDeselect;
    /// <summary>
    /// When set, a click with Left Ctrl held toggles the node.
    /// </summary>
    public bool CtrlMultiSelect;
    [NonSerialized] public List<UIData> Items = new List<UIData>();
    [NonSerialized] public List<UIData> Selections = new List<UIData>();
    public int ItemCount
    {
        get { return Items.Count; }
    }
    public int SelectionCount
    {
        get { return Selections.Count; }
    }
    public T GetItem<T>(int index) where T : Component {
        var node = GetItemNode(index);
        return node.GetComponent<T>();
    }
    public UIData GetItemNode(int index) {
        return Items[index];
    }
    public UIData GetSelectedNodeAtIndex(int index) {
        return Selections[index];
    }
    public T GetSelectedAtIndex<T>(int index) where T : Component {
        return Selections[index].GetComponent<T>();
    }
    public UIData LastSelectedNode
    {
        get { return _lastSelNode; }
    }
    public T GetLastSelected<T>() where T : Component {
        return _lastSelNode.GetComponent<T>();
    }
    /// <summary>
    /// The false branch only removes the node from Selections, without SelectNode's highlight
    /// changes or onSelectionChange.
    /// </summary>
    public void Select<T>(T t, bool select = true) where T : Component {
        if (select)
            SelectNode(t.GetComponent<UIData>());
        else if (Selections.Contains(t.GetComponent<UIData>()))
            Selections.Remove(t.GetComponent<UIData>());
    }
    public SelectEvent onSelectionChange;
    public SelectEvent onClick;
    public SelectEvent onDoubleClick;
    public bool CullOutsideItems = false;
    public void Start() {
        m_ScrollRect.horizontal = HorzScroll;
        m_ScrollRect.vertical = VertScroll;
        RepositionContentPanel();
    }
    public static bool PointerInAnyListView
    {
        get { return _pointerInCounter > 0; }
    }

    /// <summary>
    /// Shared by all list views: each enter adds one and each exit subtracts one; OnDisable on any
    /// view resets it to 0 for all of them.
    /// </summary>
    public static int _pointerInCounter = 0;
    public void OnPointerEnter(PointerEventData pointer) {
        _pointerInCounter++;
    }
    public void OnPointerExit(PointerEventData pointer) {
        _pointerInCounter--;
    }
    /// <summary>
    /// Last applied grid values, compared each frame in Update; OnDisable zeroes them, so nonzero
    /// settings are applied again after re-enabling.
    /// </summary>
    public int _lastColumnCount = 0;
    public int _lastColumnWidth = 0;
    public int _lastRowHeight = 0;
    public int _lastColumnSpacing = 0;
    public int _lastRowSpacing = 0;
    public int _lastMaxSelectionCount = 0;
    public RectOffset _lastPadding = new RectOffset();
    public void OnDisable() {
        // Listeners are invoked while Selections still holds the old entries, and the list is
        // cleared afterwards.
        if (Selections.Count > 0)
            onSelectionChange.Invoke(this);
        foreach (var i in Selections)
            i.selected = false;
        Selections.Clear();
        _pointerInCounter = 0;
        _lastColumnCount = 0;
        _lastColumnWidth = 0;
        _lastRowHeight = 0;
        _lastColumnSpacing = 0;
        _lastRowSpacing = 0;
        _lastMaxSelectionCount = 0;
    }
    /// <summary>
    /// An entry is dropped whenever its item is removed or the list is cleared.
    /// </summary>
    public Dictionary<UIData, Graphic[]> _fastCull = new Dictionary<UIData, Graphic[]>();
    public UIData _lastSelNode;
    /// <summary>
    /// Time.time of the previous OnSelect, used for the 0.2 s double-click window.
    /// </summary>
    public float _lastSelTime = 0;
    public void Update() {
        // Each setting is compared separately; any change calls SetGrid, which writes all three
        // grid values together.
        if (_lastColumnCount != ColumnCount) {
            _lastColumnCount = ColumnCount;
            SetGrid();
        }
        if (_lastColumnWidth != ColumnWidth) {
            _lastColumnWidth = ColumnWidth;
            SetGrid();
        }
        if (_lastRowHeight != RowHeight) {
            _lastRowHeight = RowHeight;
            SetGrid();
        }
        if (_lastColumnSpacing != ColumnSpacing) {
            _lastColumnSpacing = ColumnSpacing;
            SetGrid();
        }
        if (_lastRowSpacing != RowSpacing) {
            _lastRowSpacing = RowSpacing;
            SetGrid();
        }
        if (_lastMaxSelectionCount != MaxSelectionCount) {
            _lastMaxSelectionCount = MaxSelectionCount;
            ResizeContentPanel();
        }
        // Padding is compared field by field and a copy is stored, because holding the same
        // RectOffset object would make later edits compare equal.
        if (!(_lastPadding.left == Padding.left && _lastPadding.right == Padding.right && _lastPadding.top == Padding.top && _lastPadding.bottom == Padding.bottom)) {
            _lastPadding = new RectOffset(Padding.left, Padding.right, Padding.top, Padding.bottom);
            ResizeContentPanel();
        }
    }
    public T AddItem<T>() where T : Component {
        // The name and index use the count from before the add, so the new node is item_N at
        // position N.
        var node = Instantiate(m_ItemRes.gameObject, m_ContentPanel.transform, false);
        node.name = "item_" + ItemCount.ToString();
        var index = ItemCount;
        var data = node.GetComponent<UIData>();
        if (data != null)
            if (data == m_ItemRes)
                node.AddComponent<T>();
            else
                this.ReplaceDestroy(ref data, node.AddComponent<UIData>());
        else
            data = node.AddComponent<UIData>();
        data.index = index;
        Items.Add(data);
        ResizeContentPanel();
        RepositionContentPanel();
        // Returns the UIData itself when T is UIData, otherwise the clone's T component.
        return data as T ?? node.GetComponent<T>();
    }
    public T InsertItem<T>(int index) where T : Component {
        var node = Instantiate(m_ItemRes.gameObject, m_ContentPanel.transform, false);
        node.name = "item_" + index.ToString();
        var data = node.GetComponent<UIData>();
        if (data != null)
            if (data == m_ItemRes)
                node.AddComponent<T>();
            else
                this.ReplaceDestroy(ref data, node.AddComponent<UIData>());
        else
            data = node.AddComponent<UIData>();
        data.index = index;
        // index must lie in 0..ItemCount for List.Insert; ReorderItemIndex then renumbers and
        // renames every node.
        Items.Insert(index, data);
        ReorderItemIndex();
        ResizeContentPanel();
        RepositionContentPanel();
        return data as T ?? node.GetComponent<T>();
    }
    public bool RemoveAt(int index) {
        // Out-of-range indexes, including the -1 that Remove passes when nothing matches, return
        // false and change nothing.
        if (index >= ItemCount || index < 0)
            return false;
        var item = Items[index];
        // The node leaves Selections and the cull map before its object is destroyed, so neither
        // keeps a reference to it.
        Selections.Remove(item);
        if (_lastSelNode == item)
            _lastSelNode = null;
        Items.RemoveAt(index);
        _fastCull.Remove(item);
        Destroy(item.gameObject);
        ReorderItemIndex();
        ResizeContentPanel();
        RepositionContentPanel();
        return true;
    }
    public bool RemoveRange(int begin, int end) {
        if (begin >= ItemCount || begin < 0 || end < 0 || end >= ItemCount || end < begin - 1)
            return false;
        // begin and end are both inclusive: begin 2 and end 4 remove three items.
        for (var i = 0; i < end - begin + 1; ++i) {
            var item = Items[begin + i];
            Selections.Remove(item);
            if (_lastSelNode == item)
                _lastSelNode = null;
            _fastCull.Remove(item);
            Destroy(item.gameObject);
        }
        Items.RemoveRange(begin, end - begin + 1);
        ReorderItemIndex();
        ResizeContentPanel();
        RepositionContentPanel();
        return true;
    }
    public bool Remove(Component com) {
        // Matches on com_data, not on the node's own components; with no match, IndexOf gives -1
        // and RemoveAt returns false.
        var item = Items.Find((i) => i.com_data == com);
        return RemoveAt(Items.IndexOf(item));
    }
    public void Clear() {
        // Unlike RemoveAt, this only resizes the panel; it queues no reposition and raises no
        // onSelectionChange.
        Selections.Clear();
        _lastSelNode = null;
        for (var i = 0; i < Items.Count; ++i)
            Destroy(Items[i].gameObject);
        Items.Clear();
        _fastCull.Clear();
        ResizeContentPanel();
    }
    public void ReorderItemIndex() {
        for (var i = 0; i < Items.Count; i++) {
            var node = Items[i];
            node.index = i;
            node.name = "item_" + i;
        }
    }
    public UIData AddItemDefault() {
        var node = AddItem<UIData>();
        node.name = "item_" + node.index;
        // For a node at a nonzero position, SelectNode with false unhighlights the previous last
        // selection (all selections when MaxSelectionCount is 1), leaves _lastSelNode null and
        // raises onSelectionChange.
        SelectNode(node, false);
        return node;
    }
    public UIData InsertItemDefault(int index) {
        var node = InsertItem<UIData>(index);
        node.name = "item_" + node.index;
        return node;
    }
    public void SetGrid() {
        m_ContentPanel.constraintCount = ColumnCount;
        m_ContentPanel.cellSize = new Vector2(ColumnWidth, RowHeight);
        m_ContentPanel.spacing = new Vector2(ColumnSpacing, RowSpacing);
    }
    public void ResizeContentPanel() {
        m_ContentPanel.padding = Padding;
        var p = Padding;
        var spacing = m_ContentPanel.spacing;
        var cell = m_ContentPanel.cellSize;
        // width = col * col_width + (col - 1) * col_spacing
        // height = row * row_height + (row - 1) * row_spacing
        var width = ColumnCount * cell.x + (ColumnCount - 1) * spacing.x;
        var total = ItemCount;
        if (MaxSelectionCount > 0)
            total = Mathf.Min(MaxSelectionCount, ItemCount);
        // Rows round up: 7 items in 3 columns give 7/3 = 2 rows plus one for the remainder, so 3
        // rows.
        var row = total / ColumnCount;
        var col = total % ColumnCount;
        if (col != 0)
            row++;
        // With 100x40 cells, 10x5 spacing, 3 columns and 3 rows, the width is 320 and the height
        // is 130, before padding is added.
        var height = row * cell.y + (row - 1) * spacing.y;
        var size = new Vector2(width + m_ContentPanel.padding.horizontal, height + m_ContentPanel.padding.vertical);
        m_ContentPanel.GetComponent<RectTransform>().pivot = new Vector2(0, 1);
        m_ScrollRect.content.sizeDelta = size;
        m_ScrollRect.content.pivot = new Vector2(0, 1);
        // The content is offset right by the left padding and down by the top padding.
        m_ScrollRect.content.anchoredPosition = Vector2.right * p.left - Vector2.up * p.top;
    }
    public void RepositionContentPanel(float invoketime = 0.01f) {
        // The delegate is handed to LateUpdate.Instance.DelayInvoke with invoketime; each add,
        // insert or remove queues its own call, and each call returns the view to the top.
        LateUpdate.Instance.DelayInvoke(invoketime, delegate {
            ResizeContentPanel();
            m_ContentPanel.enabled = true;
            // scroll to top
            m_ScrollRect.content.pivot = new Vector2(0, 1);
            m_ScrollRect.normalizedPosition = new Vector2(0, 1);
        });
    }
    /// <summary>
    /// Inertia is turned off, and ResumeInertia is scheduled by name after resume_time seconds;
    /// calling ResumeInertia early cancels the pending call.
    /// </summary>
    public void AvoidInertia(float resume_time = 1.0f) {
        m_ScrollRect.inertia = false;
        Invoke("ResumeInertia", resume_time);
    }
    public void ResumeInertia() {
        CancelInvoke("ResumeInertia");
        m_ScrollRect.inertia = true;
    }
    public void ClearSelection() {
        // The flag is cleared on every item and on every selection, so selected nodes no longer in
        // Items are unhighlighted too.
        foreach (var i in Items)
            i.selected = false;
        foreach (var i in Selections)
            i.selected = false;
        Selections.Clear();
    }
    public void DeselectFirstSelection() {
        // Throws when Selections is empty; SelectNode calls this only once the count has reached a
        // positive cap.
        Selections[0].selected = false;
        Selections.RemoveAt(0);
    }
    public void SelectNode(UIData node, bool select = true) {
        var lastSel = _lastSelNode;
        // The old highlight is removed first: all selections when MaxSelectionCount is 1,
        // otherwise only the last selected node, which stays in Selections unhighlighted.
        if (lastSel != null)
            if (MaxSelectionCount == 1)
                foreach (var sel in Selections)
                    sel.selected = false;
            else
                lastSel.selected = false;
        _lastSelNode = node;
        if (select) {
            // Example with MaxSelectionCount 3 and A, B, C selected: selecting D drops A first,
            // leaving B, C, D.
            if (MaxSelectionCount == 1)
                Selections.Clear();
            else if (Selections.Count >= MaxSelectionCount && MaxSelectionCount > 0 && !Selections.Contains(node))
                DeselectFirstSelection();
            if (!Selections.Contains(node))
                Selections.Add(node);
            node.selected = true;
        }
        else {
            // Finds the fallback before removal: with B, C, D selected and C removed, prev_index
            // is 1, so D becomes the last selection; a node at a nonzero position that was not
            // selected gives -1 and leaves _lastSelNode null.
            var prev_index = _lastSelNode == null ? -1 : ((_lastSelNode.index != 0) || Selections.Contains(_lastSelNode) ? Selections.IndexOf(_lastSelNode) : Selections.Contains(node) ? Selections.IndexOf(node) - 1 : Selections.Count - 1);
            Selections.Remove(node);
            node.selected = false;
            _lastSelNode = null;
            if (Selections.Count > 0 && prev_index != -1) {
                _lastSelNode = Selections[Mathf.Min(prev_index, Selections.Count - 1)];
                _lastSelNode.selected = true;
            }
            else
                _lastSelNode = null;
        }
        if (onSelectionChange != null)
            onSelectionChange.Invoke(this);
    }
    public void OnSelect(UIData node) {
        EventSystem.current.SetSelectedGameObject(gameObject);
        // Left Ctrl with CtrlMultiSelect, or ClickDeselect, makes the click toggle the node;
        // otherwise a click always selects it.
        if (Input.GetKey(KeyCode.LeftControl) && CtrlMultiSelect)
            SelectNode(node, !node.selected);
        else if (ClickDeselect)
            SelectNode(node, !node.selected);
        else
            SelectNode(node);
        var time_elapsed = Time.time - _lastSelTime;
        _lastSelTime = Time.time;
        // A double click is a second OnSelect within 0.2 s that leaves the same node as the last
        // selection and still selected; a toggle that deselected it counts as a plain click.
        var in_reselect = time_elapsed <= 0.2f && _lastSelNode == node && node.selected;
        if (in_reselect) {
            var sel_ui = _lastSelNode.GetComponent<UIData>();
            if (sel_ui != null && onDoubleClick != null)
                onDoubleClick.Invoke(this);
        }
        else if (onClick != null)
            onClick.Invoke(this);
    }
}
public partial class UIListView {
    // Raised with the list on a selection change, a click and a double click.
    [Serializable]
    public class SelectEvent : UnityEngine.Events.UnityEvent<UIListView> {
    }
    // The texts of a list that shows plain entries: RefreshItems makes one item for each.
    [NonSerialized] public List<string> data = new List<string>();
    // The id each entry of data stands for, in the same places.
    [NonSerialized] public List<int> dataIds = new List<int>();
    // The text that shows the entry picked.
    [SerializeField] public Text selectedItemText;
    public event Action onItemSelected;
    // The place of the selected entry in data, -1 for none.
    public int selectedItemIndex {
        get { return Selections.Count > 0 ? Selections[Selections.Count - 1].index : -1; }
        set {
            ClearSelection();
            if (value >= 0 && value < ItemCount)
                SelectNode(Items[value]);
        }
    }
    // The id of the selected entry.
    public int dataSelected {
        get { return dataIds[selectedItemIndex]; }
    }
    // Each item shows its text (on the row's Text; a row of a blank prefab gets one of its own), and a click on it
    // selects it and raises onItemSelected.
    public void RefreshItems() {
        Clear();
        foreach (var text in data) {
            var item = AddItem<UIData>();
            item.text_data = text;
            var label = item.GetComponentInChildren<Text>(true) ?? item.gameObject.AddComponent<Text>();
            label.text = text;
            var button = item.GetComponent<Button>() ?? item.gameObject.AddComponent<Button>();
            button.onClick.AddListener(() => {
                OnSelect(item);
                if (onItemSelected != null)
                    onItemSelected();
            });
        }
    }
    public void SetSizeDirty(bool dirty) {
        if (dirty)
            ResizeContentPanel();
    }
    // Destroys the component held in old and puts fresh in its place.
    public void ReplaceDestroy(ref UIData old, UIData fresh) {
        if (old != null && old != fresh)
            Destroy(old);
        old = fresh;
    }
}
