/*
 * Lists blueprint folders under rootPath: an address bar with one entry per folder level and a
 * grid of folder tiles followed by blueprint file tiles, plus buttons to go up, create a file or
 * create a folder. The location is rootPath + currentRelativePath (with a leading and trailing
 * backslash) + openPath (a file name). Address and file items are pooled and reused. The single
 * counter addrDepth counts the items handed out by both GetOrCreate methods, so
 * RefreshCurrentFolder resets it before each pass and restores the address count at the end. File
 * items and the book inspector call back into RefreshCurrentFolder, EnterDirectory and
 * OnUpLevelButtonClick.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static GameSave;
using System.Linq;
using System;

public partial class UIBlueprintBrowser : ManualBehaviour
{
    [SerializeField] public RectTransform rectTrans;
    [SerializeField] public RectTransform addrTrans;
    [SerializeField] public RectTransform addrGroupTrans;
    [SerializeField] public ScrollRect browserScroll;
    [SerializeField] public RectTransform contentTrans;
    [SerializeField] public Text emptyTipText;
    [SerializeField] public Button cutButton;
    [SerializeField] public Button newFileButton;
    [SerializeField] public Button newFolderButton;
    [SerializeField] public Button upLevelButton;
    [SerializeField] public UIBlueprintAddrItem addrItemPrefab;
    [SerializeField] public UIBlueprintFileItem fileItemPrefab;
    [SerializeField] public UIBlueprintInspector inspector;
    /// <summary>
    /// The book inspector, refreshed by NotifyMetaChange and reached by file items through the
    /// browser.
    /// </summary>
    [SerializeField] public UIBlueprintBookInspector boolInspector;
    [SerializeField] public GameObject corruptTip;

    public TextGenerationSettings addrItemTextGenerationSettings;

    /// <summary>
    /// When empty, RefreshCurrentFolder fills in the Blueprint folder under persistentDataPath.
    /// Other paths are appended directly, so it should end with a separator.
    /// </summary>
    public string rootPath = "";
    public string currentRelativePath = ""; // [rootPath]\subdir, begins with \, one folder at a time.

    public string openPath = ""; // [rootPath][currentRelativePath][openPath]

    [System.NonSerialized] public DirectoryInfo rootPathInfo;
    [System.NonSerialized] public DirectoryInfo currentDirectoryInfo;
    public int rootPathLen;
    /// <summary>
    /// Count of pooled items handed out in the current pass, for addrItems or fileItems, whichever
    /// is being filled. It is left holding the address item count.
    /// </summary>
    public int addrDepth;
    [System.NonSerialized] public List<UIBlueprintAddrItem> addrItems;
    [System.NonSerialized] public List<UIBlueprintFileItem> fileItems;
    public static string[] splitter = { "\\" };

    // BlueprintDataBrowser, 蓝图文件相关的界面，全部在这里标记和完成。
    // 蓝图文件会被分门别类地记录在本地文件夹里。
    // 你可以：
    //      - 通过这个界面看到各种蓝图，
    //      - 编辑保存与重命名。

    // Display Management

    public override void _OnCreate()
    {
        // The pools are created here, before any refresh can read them.
        addrItems = new List<UIBlueprintAddrItem>();
        fileItems = new List<UIBlueprintFileItem>();
        addrItemTextGenerationSettings = new TextGenerationSettings();
        addrItemTextGenerationSettings.generateOutOfBounds = true;
    }

    public override void _OnDestroy()
    {
    }

    public override bool _OnInit()
    {
        return true;
    }

    public override void _OnFree()
    {
    }

    public override void _OnRegEvent()
    {
        // Each listener added here is removed in _OnUnregEvent.
        newFileButton.onClick.AddListener(OnNewFileButtonClick);
        newFolderButton.onClick.AddListener(OnNewFolderButtonClick);
        upLevelButton.onClick.AddListener(OnUpLevelButtonClick);
        cutButton.onClick.AddListener(OnCutButtonClick);
    }

    public override void _OnUnregEvent()
    {
        newFileButton.onClick.RemoveListener(OnNewFileButtonClick);
        newFolderButton.onClick.RemoveListener(OnNewFolderButtonClick);
        upLevelButton.onClick.RemoveListener(OnUpLevelButtonClick);
        cutButton.onClick.RemoveListener(OnCutButtonClick);
    }

    public override void _OnOpen()
    {
        // Every opening lists the folder again from disk.
        RefreshCurrentFolder();
    }

    public override void _OnClose()
    {
    }

    public override void _OnUpdate()
    {
    }

    public UIBlueprintAddrItem GetOrCreateAddrItem()
    {
        // Reuses the next pooled item. Each call, reused or new, moves addrDepth on by one.
        if (addrDepth < addrItems.Count)
        {
            return addrItems[addrDepth++];
        }
        // New items are anchored and pivoted top-left, so anchoredPosition x is the distance from
        // the bar's left edge.
        UIBlueprintAddrItem item = Instantiate(addrItemPrefab, addrTrans);
        item.rectTrans.anchorMin = new Vector2(0, 1);
        item.rectTrans.anchorMax = new Vector2(0, 1);
        item.rectTrans.pivot = new Vector2(0, 1);
        addrItems.Add(item);
        addrDepth += 1;
        return item;
    }

    public void ClearAddrItems()
    {
        // Called after the address loop, which always hands out at least the root item, so
        // addrDepth is at least 1 here and the last item turns white.
        Color color = (addrDepth == 0) ? Color.grey : Color.white;
        for (int i = addrDepth; i < addrItems.Count; i++)
        {
            addrItems[i].enabled = false;
            // Unused items are moved off to x = 999. RefreshCurrentFolder also deactivates them.
            addrItems[i].rectTrans.localPosition = new Vector3(999, 0, 0);
        }
        if (addrDepth > 0)
        {
            // The last item is the current folder, which can't be clicked.
            addrItems[addrDepth - 1].responsive = false;
            addrItems[addrDepth - 1].setColor(color);
        }
    }

    public UIBlueprintFileItem GetOrCreateFileItem()
    {
        // Shares addrDepth with the address pool, so the caller must reset it before placing file
        // items.
        if (addrDepth < fileItems.Count)
        {
            return fileItems[addrDepth++];
        }
        // New instances start under addrTrans; PlaceFileItem moves them into contentTrans.
        UIBlueprintFileItem item = Instantiate(fileItemPrefab, addrTrans);
        item.rectTrans.anchorMin = new Vector2(0, 1);
        item.rectTrans.anchorMax = new Vector2(0, 1);
        item.rectTrans.pivot = new Vector2(0, 1);
        fileItems.Add(item);
        addrDepth += 1;
        return item;

    }

    public void ClearFileItems()
    {
        Color color = (addrDepth == 0) ? Color.grey : Color.white;
        for (int i = addrDepth; i < fileItems.Count; i++)
        {
            // Unused tiles are moved off to x = 999. RefreshCurrentFolder closes them afterwards.
            fileItems[i].rectTrans.localPosition = new Vector3(999, 0, 0);
        }
    }

    public void SetCurrentDirectory(string fullpath)
    {
        _set_current_path_by_fullpath(fullpath);
    }

    /// <summary>
    /// Splits a full path into folder and file. For example, rootPath "R\\" and
    /// "R\\a\\b\\x.blueprint" give openPath "x.blueprint", currentRelativePath "\\a\\b\\" and
    /// addrDepth 1.
    /// </summary>
    public void _set_current_path_by_fullpath(string fullpath)
    {
        var _equals_root_path_length = rootPath.Length;
        // len < root_path_length should break, but it won't ever happen
        var _subpath = fullpath.Substring(_equals_root_path_length);
        currentRelativePath = _subpath;
        openPath = "";
        // 截断非dir路径符号后的所有。
        var _idx_guess_typename = currentRelativePath.LastIndexOf('\\');
        // A last part containing '.' is taken as a file name. A path ending in a backslash has an
        // empty last part, so a folder given that way is never taken as a file. A subpath with no
        // backslash is kept whole.
        if (_idx_guess_typename != -1)
        {
            string _test_fn = currentRelativePath.Substring(_idx_guess_typename+1);
            if (_test_fn.IndexOf('.') != -1)
            {
                openPath = _test_fn;
                currentRelativePath = currentRelativePath.Substring(0, _idx_guess_typename+1);
            }
        }
        // An empty path means the root; RefreshCurrentFolder later turns it into "\\".
        if (currentRelativePath == "")
        {
            addrDepth = 0;
            return;
        }
        if (currentRelativePath[0] != '\\')
        { currentRelativePath = '\\' + currentRelativePath; }
        if (currentRelativePath[currentRelativePath.Length - 1] != '\\')
        { currentRelativePath = currentRelativePath + '\\'; }
        var _splitter = currentRelativePath.Split(splitter, System.StringSplitOptions.RemoveEmptyEntries);
        // Segment count minus one. RefreshCurrentFolder resets addrDepth and counts again from
        // zero.
        this.addrDepth = _splitter.Length - 2 + 1;
    }

    // Lists the current folder: the address bar (the root, then each folder down to the current one, which
    // can't be clicked) and the items (folders first, then blueprint files, by name).
    public void RefreshCurrentFolder()
    {
        if (string.IsNullOrEmpty(rootPath))
        {
            // no root given: the blueprint folder under the game's data folder
            rootPath = Path.Combine(Application.persistentDataPath, "Blueprint") + Path.DirectorySeparatorChar;
        }
        if (string.IsNullOrEmpty(currentRelativePath))
        {
            currentRelativePath = "\\";
        }
        rootPathLen = rootPath.Length;
        // The root folder is created if it is missing, so the listing below always has a folder to
        // read.
        rootPathInfo = new DirectoryInfo(UIBlueprintHelper.SYSFilePathForDir(rootPath));
        if (!rootPathInfo.Exists)
        {
            rootPathInfo.Create();
        }
        currentDirectoryInfo = new DirectoryInfo(UIBlueprintHelper.SYSFilePathForDir(rootPath + currentRelativePath));
        // A current folder that vanished falls back to the root and clears the open file.
        if (!currentDirectoryInfo.Exists)
        {
            currentRelativePath = "\\";
            openPath = "";
            currentDirectoryInfo = rootPathInfo;
        }
        var _segments = currentRelativePath.Split(splitter, StringSplitOptions.RemoveEmptyEntries);

        // address bar
        addrDepth = 0;
        float _x = 0;
        string _addr = "\\";
        // The pass with i = -1 is the root entry. For "\\a\\b\\" there are three entries, for
        // root+"\\", root+"\\a\\" and root+"\\a\\b\\", each placed right after the previous name
        // and its slash.
        for (int i = -1; i < _segments.Length; i++)
        {
            if (i >= 0)
            {
                _addr = _addr + _segments[i] + "\\";
            }
            string _fullPath = rootPath + _addr;
            UIBlueprintAddrItem item = GetOrCreateAddrItem();
            item.browser = this;
            item.enabled = true;
            item.fullPath = _fullPath;
            item.nameText.text = (i >= 0) ? _segments[i] : rootPathInfo.Name;
            item.responsive = true;
            item.setColor(Color.white);
            // Pooled buttons still carry the previous pass's listener, so it is removed before the
            // new one is added.
            item.button.onClick.RemoveAllListeners();
            // _fullPath is declared inside the loop, so each lambda keeps its own path.
            item.button.onClick.AddListener(() => EnterDirectory(_fullPath));
            item.rectTrans.anchoredPosition = new Vector2(_x, 0);
            _x += item.nameText.preferredWidth + ((item.slashText != null) ? item.slashText.preferredWidth : 0);
        }
        ClearAddrItems();
        // The address count is saved here because addrDepth is reused for the file tiles below.
        int _addrCount = addrDepth;
        // the cleared items, moved out of view, are hidden
        for (int i = 0; i < addrItems.Count; i++)
        {
            addrItems[i].gameObject.SetActive(i < _addrCount);
        }

        // items
        var _dirs = currentDirectoryInfo.GetDirectories().Where(d => !d.Name.StartsWith(".")).OrderBy(d => d.Name, StringComparer.OrdinalIgnoreCase).ToList();
        var _files = currentDirectoryInfo.GetFiles("*" + UIBlueprintHelper.kBlueprintExtension).OrderBy(f => f.Name, StringComparer.OrdinalIgnoreCase).ToList();
        bool _corrupt = false;
        addrDepth = 0;
        int _index = 0;
        foreach (var _dir in _dirs)
        {
            UIBlueprintFileItem item = GetOrCreateFileItem();
            // Folder paths end with a backslash, so entering one never takes its name as a file.
            _index = PlaceFileItem(item, _index, true, rootPath + currentRelativePath + _dir.Name + "\\", _dir.Name);
        }
        foreach (var _file in _files)
        {
            string _fullPath = rootPath + currentRelativePath + _file.Name;
            // A file that fails to load gets no tile. It only shows the corrupt tip, and it isn't
            // counted in _index.
            if (UIBlueprintHelper.LoadBlueprint(_fullPath) == null)
            {
                _corrupt = true;
                continue;
            }
            UIBlueprintFileItem item = GetOrCreateFileItem();
            _index = PlaceFileItem(item, _index, false, _fullPath, Path.GetFileNameWithoutExtension(_file.Name));
        }
        ClearFileItems();
        // so are the file items
        for (int i = addrDepth; i < fileItems.Count; i++)
        {
            fileItems[i]._Close();
        }
        // The address count is restored, which leaves addrDepth describing the address bar.
        addrDepth = _addrCount;

        // Rows round up. For example, 9 tiles with 8 columns need 2 rows, so the height is 2·(110
        // + 10) + 10 = 250.
        int _rows = (_index + UIBlueprintFileItem.kColCount - 1) / UIBlueprintFileItem.kColCount;
        contentTrans.sizeDelta = new Vector2(contentTrans.sizeDelta.x, _rows * (UIBlueprintFileItem.kHeight + UIBlueprintFileItem.kMargin) + UIBlueprintFileItem.kMargin);
        emptyTipText.gameObject.SetActive(_index == 0);
        corruptTip.SetActive(_corrupt);
        // Up is enabled only below the root.
        upLevelButton.interactable = _segments.Length > 0;
    }

    public int PlaceFileItem(UIBlueprintFileItem item, int index, bool isdir, string fullPath, string shortName)
    {
        item.browser = this;
        // Moved once into the scrolling content; false keeps the item's local layout values.
        if (item.rectTrans.parent != contentTrans)
        {
            item.rectTrans.SetParent(contentTrans, false);
        }
        // SetItemLayout must run first: it sets the column x that item.position reads below.
        int _next = item.SetItemLayout(index, isdir, fullPath, shortName);
        int _row = index / UIBlueprintFileItem.kColCount;
        // Row y comes from the index. For example, index 9 is row 1, column 1: x = 110 + 10 = 120,
        // y = -(120 + 10) = -130.
        item.rectTrans.localPosition = new Vector3(item.position, -(_row * (UIBlueprintFileItem.kHeight + UIBlueprintFileItem.kMargin) + UIBlueprintFileItem.kMargin), 0);
        item.bgImage.color = Color.white;
        item._Open();
        return _next;
    }

    public void EnterDirectory(string fullpath)
    {
        SetCurrentDirectory(fullpath);
        RefreshCurrentFolder();
    }

    // Goes up to the parent folder, and extraLevels folders more, never above the root.
    public void ClimbDirectory(int extraLevels)
    {
        // For example, "\\a\\b\\c\\" with extraLevels 0 becomes "\\a\\b\\", and with 1 becomes
        // "\\a\\". At the root the kept count is 0, giving "\\".
        var _segments = (currentRelativePath ?? "").Split(splitter, StringSplitOptions.RemoveEmptyEntries);
        int _keep = Math.Max(0, _segments.Length - 1 - extraLevels);
        currentRelativePath = (_keep == 0) ? "\\" : ("\\" + string.Join("\\", _segments, 0, _keep) + "\\");
        openPath = "";
        RefreshCurrentFolder();
    }

    // Folder headers changed: the book inspector shows them again.
    public void NotifyMetaChange()
    {
        // RefreshInfo(true) waits while one of the inspector's fields has focus.
        if (boolInspector != null && boolInspector.active)
        {
            boolInspector.RefreshInfo(true);
        }
    }

    public void OnCutButtonClick()
    {
        // At the root this stays at the root. Elsewhere it climbs two levels, e.g. "\\a\\b\\c\\"
        // becomes "\\a\\".
        if (currentRelativePath == "\\")
        { ClimbDirectory(0); } else { ClimbDirectory(1); }
    }

    public void OnNewFileButtonClick()
    {
        // The first 8 characters of a new GUID keep repeated clicks from producing the same name.
        string _id = System.Guid.NewGuid().ToString().Substring(0,8);
        string _fnn = "新建文件"+_id;
        var _fn = currentRelativePath+"\\"+_fnn + ".blueprint";
        Debug.Log("OnNewFileButtonClick : " + _fn);
        // 写文件
        string _path = UIBlueprintHelper.GetPathForBlueprintName(rootPath, _fn);
        var _blueprint = UIBlueprintHelper.CreateBlueprintBase();
        _blueprint.shortName = _fnn;
        _blueprint.desc = "";
        // The header takes its timestamp, icons, name and description from the new blueprint, so
        // file and metadata start out alike.
        var _blueprintMeta = new BlueprintBookHeader();
        _blueprintMeta.buildTime = _blueprint.timestamp;
        _blueprintMeta.icons = _blueprint.icons;
        _blueprintMeta.name = _blueprint.shortName;
        _blueprintMeta.desc = _blueprint.desc;
        UIBlueprintHelper.SaveBlueprintToPath(_blueprint, _path, _blueprintMeta);
        RefreshCurrentFolder();
    }

    public void OnNewFolderButtonClick()
    {
        string _id = System.Guid.NewGuid().ToString().Substring(0,8);
        string _fn = "新建文件夹"+_id;
        // The folder is made by creating the parent directory of a __META.json path inside it.
        string _path = UIBlueprintHelper.SYSFilePathForDir(UIBlueprintHelper.GetPathFor2s(this.rootPath, currentRelativePath, _fn))+"\\__META.json";
        UIBlueprintHelper.CreateParentDirectory(_path);
        var _fp = Propackage.GetPBCombinePath(UIBlueprintHelper.SYSPackageOf(_path), this.rootPath);
        // Creates and closes an empty file at the path Propackage.GetPBCombinePath returns.
        new FileInfo(_fp).Create().Close();
        // The book inspector is refreshed before the folder is listed again.
        NotifyMetaChange();
        RefreshCurrentFolder();
    }

    public void OnUpLevelButtonClick()
    {
        ClimbDirectory(0);
    }

    public void ShowInExplorer()
    {
        // Includes openPath, so the explorer opens on the open file when one is set.
        string _path = UIBlueprintHelper.GetPathFor3s(rootPath, currentRelativePath, openPath);
        UIBlueprintHelper.FilePathToExplorer(_path);
    }
}
