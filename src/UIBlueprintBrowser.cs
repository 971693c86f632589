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
    [SerializeField] public UIBlueprintBookInspector boolInspector;
    [SerializeField] public GameObject corruptTip;

    public TextGenerationSettings addrItemTextGenerationSettings;

    public string rootPath = "";
    public string currentRelativePath = ""; // [rootPath]\subdir, begins with \, one folder at a time.

    public string openPath = ""; // [rootPath][currentRelativePath][openPath]

    [System.NonSerialized] public DirectoryInfo rootPathInfo;
    [System.NonSerialized] public DirectoryInfo currentDirectoryInfo;
    public int rootPathLen;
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

    public UIBlueprintAddrItem GetOrCreateAddrItem()
    {
        if (addrDepth < addrItems.Count)
        {
            return addrItems[addrDepth++];
        }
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
        Color color = (addrDepth == 0) ? Color.grey : Color.white;
        for (int i = addrDepth; i < addrItems.Count; i++)
        {
            addrItems[i].enabled = false;
            addrItems[i].rectTrans.localPosition = new Vector3(999, 0, 0);
        }
        if (addrDepth > 0)
        {
            addrItems[addrDepth - 1].responsive = false;
            addrItems[addrDepth - 1].setColor(color);
        }
    }

    public UIBlueprintFileItem GetOrCreateFileItem()
    {
        if (addrDepth < fileItems.Count)
        {
            return fileItems[addrDepth++];
        }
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
            fileItems[i].rectTrans.localPosition = new Vector3(999, 0, 0);
        }
    }

    public void SetCurrentDirectory(string fullpath)
    {
        _set_current_path_by_fullpath(fullpath);
    }

    public void _set_current_path_by_fullpath(string fullpath)
    {
        var _equals_root_path_length = rootPath.Length;
        // len < root_path_length should break, but it won't ever happen
        var _subpath = fullpath.Substring(_equals_root_path_length);
        currentRelativePath = _subpath;
        openPath = "";
        // 截断非dir路径符号后的所有。
        var _idx_guess_typename = currentRelativePath.LastIndexOf('\\');
        if (_idx_guess_typename != -1)
        {
            string _test_fn = currentRelativePath.Substring(_idx_guess_typename+1);
            if (_test_fn.IndexOf('.') != -1)
            {
                openPath = _test_fn;
                currentRelativePath = currentRelativePath.Substring(0, _idx_guess_typename+1);
            }
        }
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
        this.addrDepth = _splitter.Length - 2 + 1;
    }

    public void OnCutButtonClick()
    {
        if (currentRelativePath == "\\")
        { ClimbDirectory(0); } else { ClimbDirectory(1); }
    }

    public void OnNewFileButtonClick()
    {
        string _id = System.Guid.NewGuid().ToString().Substring(0,8);
        string _fnn = "新建文件"+_id;
        var _fn = currentRelativePath+"\\"+_fnn + ".blueprint";
        Debug.Log("OnNewFileButtonClick : " + _fn);
        // 写文件
        string _path = UIBlueprintHelper.GetPathForBlueprintName(rootPath, _fn);
        var _blueprint = UIBlueprintHelper.CreateBlueprintBase();
        _blueprint.shortName = _fnn;
        _blueprint.desc = "";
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
        string _path = UIBlueprintHelper.SYSFilePathForDir(UIBlueprintHelper.GetPathFor2s(this.rootPath, currentRelativePath, _fn))+"\\__META.json";
        UIBlueprintHelper.CreateParentDirectory(_path);
        var _fp = Propackage.GetPBCombinePath(UIBlueprintHelper.SYSPackageOf(_path), this.rootPath);
        new FileInfo(_fp).Create().Close();
        NotifyMetaChange();
        RefreshCurrentFolder();
    }

    public void OnUpLevelButtonClick()
    {
        ClimbDirectory(0);
    }

    public void ShowInExplorer()
    {
        string _path = UIBlueprintHelper.GetPathFor3s(rootPath, currentRelativePath, openPath);
        UIBlueprintHelper.FilePathToExplorer(_path);
    }
}
