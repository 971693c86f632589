/*
 * Edits one blueprint book: the header's name, description and five icon slots, plus the path it
 * is saved under, and saves or deletes the file on disk. ResetOriginalPath points the inspector at
 * a file and wires the two input fields. Their end-edit handlers update newPath or header.desc and
 * call RefreshInfo, which sets the buttons and pathErrored from whether newPath is an existing
 * file. Clicking an icon slot opens the item picker and records the slot in icon_picking_idx for
 * OnItemPickerReturn. OnSaveChangesClick checks newPath, copies the header into the blueprint
 * loaded from originalPath and into folder metadata, and saves through UIBlueprintHelper;
 * OnDeleteClick asks for confirmation before DoDeleteBook removes the file.
 */
using System.IO;
using static GameSave;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIBlueprintBookInspector : ManualBehaviour
{
    /// <summary>
    /// Path of the file as it is on disk. Delete acts on it, and the save loads the blueprint
    /// content from it. A successful save sets it to newPath.
    /// </summary>
    [System.NonSerialized] public string originalPath;
    /// <summary>
    /// Target path as typed in the save path field. It is stored unchecked by OnSavePathEndEdit;
    /// RefreshInfo and OnSaveChangesClick judge it later.
    /// </summary>
    [System.NonSerialized] public string newPath;

    /// <summary>
    /// Edited in place by the description, icon and picker handlers. Nothing reaches disk until
    /// OnSaveChangesClick copies these fields into the blueprint and its metadata.
    /// </summary>
    public BlueprintBookHeader header;
    /// <summary>
    /// RefreshInfo sets this whenever newPath is not an existing file, and a failed save also sets
    /// it. OnSaveChangesClick does nothing while it is true.
    /// </summary>
    [System.NonSerialized] public bool pathErrored = false;

    [SerializeField] public UIGame uiGame;
    [SerializeField] public UIBlueprintBrowser browser;
    [SerializeField] public RectTransform rectTrans;
    [SerializeField] public RectTransform group1;
    [SerializeField] public InputField savePathInput;
    [SerializeField] public InputField descTextInput;
    [SerializeField] public Text thumbShortText;
    [SerializeField] public Image thumbIconImage0;
    [SerializeField] public Image thumbIconImage1;
    [SerializeField] public Image thumbIconImage2;
    [SerializeField] public Image thumbIconImage3;
    [SerializeField] public Image thumbIconImage4;
    public UIButton thumbIconButton0;
    public UIButton thumbIconButton1;
    public UIButton thumbIconButton2;
    public UIButton thumbIconButton3;
    public UIButton thumbIconButton4;
    [SerializeField] public GameObject savePathErrorTip;
    [SerializeField] public Text savePathErrorText;
    [SerializeField] public Text savePathStateText;
    [SerializeField] public GameObject descTextErrorTip;
    [SerializeField] public Button saveChangesButton;
    [SerializeField] public Button deleteButton;

    [SerializeField] public Sprite iconNeededSprite;

    /// <summary>
    /// Set when RefreshInfo(true) is called while a field has focus. _OnUpdate then runs the
    /// postponed refresh once neither field is focused.
    /// </summary>
    public bool refreshInputNextFrame = false;

    public static char[] splitter = new char[]{' '};

    /// <summary>
    /// The open delete confirmation box, if any. OnDeleteClick closes it before showing a new one,
    /// and DoDeleteBook and CancelDelete clear it.
    /// </summary>
    public UIMessageBox del_box;
    public string del_full_path;
    /// <summary>
    /// Slot (0 to 4) that the next item picker result is written into. Each OnThumbIconNClick sets
    /// it after opening the picker.
    /// </summary>
    public int icon_picking_idx;

    public override void _OnCreate()
    {
    }

    public override void _OnDestroy()
    {
    }

    public override bool _OnInit()
    {
        // Left click opens the picker for a slot and right click clears it. _OnFree removes these
        // same ten handlers, so the two lists must stay paired.
        thumbIconButton0.onClick += OnThumbIcon0Click;
        thumbIconButton1.onClick += OnThumbIcon1Click;
        thumbIconButton2.onClick += OnThumbIcon2Click;
        thumbIconButton3.onClick += OnThumbIcon3Click;
        thumbIconButton4.onClick += OnThumbIcon4Click;
        thumbIconButton0.onRightClick += OnThumbIcon0RightClick;
        thumbIconButton1.onRightClick += OnThumbIcon1RightClick;
        thumbIconButton2.onRightClick += OnThumbIcon2RightClick;
        thumbIconButton3.onRightClick += OnThumbIcon3RightClick;
        thumbIconButton4.onRightClick += OnThumbIcon4RightClick;
        return true;
    }

    public override void _OnFree()
    {
        thumbIconButton0.onClick -= OnThumbIcon0Click;
        thumbIconButton1.onClick -= OnThumbIcon1Click;
        thumbIconButton2.onClick -= OnThumbIcon2Click;
        thumbIconButton3.onClick -= OnThumbIcon3Click;
        thumbIconButton4.onClick -= OnThumbIcon4Click;
        thumbIconButton0.onRightClick -= OnThumbIcon0RightClick;
        thumbIconButton1.onRightClick -= OnThumbIcon1RightClick;
        thumbIconButton2.onRightClick -= OnThumbIcon2RightClick;
        thumbIconButton3.onRightClick -= OnThumbIcon3RightClick;
        thumbIconButton4.onRightClick -= OnThumbIcon4RightClick;
    }

    public override void _OnRegEvent()
    {
        // The picker's return event is static, so this inspector receives picks only between
        // registration and unregistration.
        UIItemPickerPage.itemPickerReturn += OnItemPickerReturn;
    }

    public override void _OnUnregEvent()
    {
        UIItemPickerPage.itemPickerReturn -= OnItemPickerReturn;
    }

    public override void _OnOpen()
    {
    }

    public override void _OnClose()
    {
    }

    public override void _OnUpdate()
    {
        // Completes a refresh that RefreshInfo(true) postponed, but only after both fields have
        // lost focus, so text is never rewritten under the cursor.
        if (refreshInputNextFrame && !(descTextInput.isFocused || savePathInput.isFocused))
        {
            refreshInputNextFrame = false;
            RefreshInfo();
        }
    }

    public void ResetOriginalPath(string _fullpath)
    {
        // Both paths are set equal, so no rename is pending for a freshly opened file.
        originalPath = newPath = _fullpath;
        pathErrored = false;
        // Listeners are cleared before being added again, so repeated calls don't stack duplicate
        // end-edit handlers. This also drops any other listener on these two fields, and
        // RefreshInfo runs while none is attached.
        descTextInput.onEndEdit.RemoveAllListeners();
        savePathInput.onEndEdit.RemoveAllListeners();
        RefreshInfo();
        descTextInput.onEndEdit.AddListener(OnDescTextEndEdit);
        savePathInput.onEndEdit.AddListener(OnSavePathEndEdit);
    }

    public void RefreshInfo(bool forModify = false)
    {
        // Calls coming from edits wait while the user is still typing in either field. Calls
        // without forModify always run at once.
        if (forModify && (descTextInput.isFocused || savePathInput.isFocused))
        {
            refreshInputNextFrame = true;
            return;
        }
        // With the "New" prefix, _split[0] is always "New" and the last element is the text after
        // the final backslash. For example, newPath "a\\b.blueprint" gives
        // ["New","a","b.blueprint"].
        var _test_rp = "New\\" + newPath;
        var _split = _test_rp.Split('\\');
        var _last_item = _split[_split.Length - 1]; // last item, short name with ext or ''(for dir)
        var _short_name = Path.GetFileName(_last_item); // short name
        // now the current dir
        Debug.Log($"display : {newPath}");
        var _exists = Directory.Exists(newPath);
        Debug.Log($"{newPath} : {_exists}");
        // True only when newPath names an existing file. An existing folder or a missing path both
        // count as not a file.
        bool _is_file = (!_exists && File.Exists(newPath));
        // 输入装配：进入了输入状态，并且 savePath 输入框正在编辑
        if (savePathInput.isFocused && descTextInput.text != header.desc)
        {
            descTextInput.text = header.desc;
        }
        // Existing file: delete is enabled and there is no path error. Description and save are
        // enabled only in the focused branch, which only calls without forModify can reach.
        if (_is_file)
        {
            if (savePathInput.isFocused)
            {
                descTextInput.interactable = true;
                saveChangesButton.interactable = true;
                savePathErrorTip.SetActive(false);
                savePathStateText.text = "保存于此";
                deleteButton.interactable = true;
                pathErrored = false;
            }
            else
            {
                descTextInput.interactable = false;
                saveChangesButton.interactable = false;
                savePathErrorTip.SetActive(false);
                savePathStateText.text = "保存于此";
                deleteButton.interactable = true;
                pathErrored = false;
            }
        }
        else
        {
            // Not an existing file: every branch below sets pathErrored and disables save and
            // delete. The error tip is shown only while the path field has focus.
            if (savePathInput.isFocused)
            {
                descTextInput.interactable = true;
                // _split[0] is the "New" prefix, so this tests a relative folder of that name. The
                // two branches differ only in the error text.
                if (Directory.Exists(_split[0]))
                {
                    descTextInput.interactable = true;
                    saveChangesButton.interactable = false;
                    savePathErrorTip.SetActive(true);
                    savePathErrorText.text = "蓝图文件名不能为空。";
                    savePathStateText.text = "创建于此";
                    deleteButton.interactable = false;
                    pathErrored = true;
                }
                else
                {
                    descTextInput.interactable = true;
                    saveChangesButton.interactable = false;
                    savePathErrorTip.SetActive(true);
                    savePathErrorText.text = "输入的路径无效 (" + newPath + ")";
                    savePathStateText.text = "创建于此";
                    deleteButton.interactable = false;
                    pathErrored = true;
                }
            }
            else
            {
                descTextInput.interactable = false;
                if (Directory.Exists(_split[0]))
                {
                    saveChangesButton.interactable = false;
                    deleteButton.interactable = false;
                    pathErrored = true;
                }
                else
                {
                    saveChangesButton.interactable = false;
                    deleteButton.interactable = false;
                    pathErrored = true;
                }
                savePathErrorTip.SetActive(false);
                savePathStateText.text = "创建于此";
            }
        }
    }

    /// <summary>
    /// Only stores the text. The deferred refresh then decides whether saving is allowed.
    /// </summary>
    public void OnSavePathEndEdit(string str)
    {
        newPath = str;
        RefreshInfo(true);
    }

    /// <summary>
    /// Changes the header at once, but the description reaches disk only on the next successful
    /// save.
    /// </summary>
    public void OnDescTextEndEdit(string str)
    {
        header.desc = str;
        RefreshInfo(true);
    }

    public void OnSaveChangesClick()
    {
        // RefreshInfo keeps this flag true unless newPath is an existing file, so a save goes
        // ahead only onto a path that already holds a file.
        if (pathErrored) return;
        // test if is . or .. for newPath
        if (newPath[0] == '.')
        {
            // A path that starts with '.' is rejected. The flag stays set, so later clicks return
            // at once until RefreshInfo clears it.
            pathErrored = true; RefreshInfo(); return ;
        }
        var _split = newPath.Split('\\');

        // Any non-blank segment that starts with '.' rejects the whole path, e.g. "a\\..\\b" or
        // "a\\.x\\b.blueprint". Whitespace-only segments are skipped.
        for (var i = 0; i < _split.Length; i++ )
        {
            if (!string.IsNullOrWhiteSpace(_split[i]))
            {
                if (_split[i][0] == '.')
                {
                    pathErrored = true; RefreshInfo(); return ;
                }
            }
        }
        // save
        var _dir = Path.GetDirectoryName(newPath);
        var _regulated = _dir+"\\";
        // Folder depth of the target. For example, "a\\b\\c.blueprint" gives _dir "a\\b",
        // _regulated "a\\b\\" and depth 2. "c.blueprint" gives _regulated "\\" and depth 0. The
        // "\\" checks come first, so _dir[0] is only read when _dir is non-empty.
        var _path_depth = (string.IsNullOrWhiteSpace(_regulated) || _regulated == "\\" || _regulated == "\\\\" || _dir[0] == '.') ? 0 : _dir.Split('\\').Length;
        if (_path_depth == 0)
        {
            // At depth 0 the target folder is rootPath itself.
            _regulated = "";
        }
        var _nracedir = browser.rootPath + _regulated;
        var _exists = UIBlueprintHelper.MetaFileExists(_nracedir);
        // The saved content is the blueprint loaded from originalPath, with the header's fields
        // copied over it.
        BlueprintData _src = UIBlueprintHelper.LoadBlueprint(originalPath);
        if (_exists)
        {
            var _src_meta = UIBlueprintHelper.GetShortMetadataForBlueprint(_nracedir);
            // Asks before overwriting only when depth and folder match the header's and the
            // header's hash differs from the stored metadata's. Any other case falls through to
            // the plain save below.
            if ((_path_depth == header.depth) && (_nracedir == header.directory) && (header.GetHashCode() != _src_meta.GetHashCode()))
            {
                // The callback runs later, when the user answers. Nothing is written unless button
                // 0 is chosen, and the return below stops the plain save from also running.
                var _box = uiGame.messageBox.Show("确认覆盖", $"目标路径上已存在蓝图，覆盖将丢失其元数据，是否确认?", "确认", "取消", 0, (int obj) =>
                {
                    if (obj == 0)
                    {
                        _src_meta.name = header.name;
                        _src_meta.icons = header.icons;
                        _src_meta.desc = header.desc;
                        _src_meta.buildTime = header.buildTime;
                        _src_meta.depth = _path_depth;
                        _src_meta.directory = _dir;
                        _src.shortName = header.name;
                        _src.desc = header.desc;
                        _src.icons = header.icons;
                        _src.timestamp = header.buildTime;
                        // On success the metadata loaded from the target folder is written with
                        // the new file.
                        if (UIBlueprintHelper.SaveBlueprintToPath(_src, newPath, _src_meta, true))
                        {
                            // From now on, further saves and deletes act on the new file.
                            originalPath = newPath; // reset
                            RefreshInfo();
                            // If _dir doesn't exist as given, the browser goes back to the root
                            // instead of reloading the current folder.
                            var _found = Directory.Exists(_dir);
                            if (_found)
                            {
                                browser.RefreshCurrentFolder();
                            }
                            else
                            {
                                browser.EnterDirectory(browser.rootPath);
                            }
                            browser.inspector.EnterFile(newPath);
                        }
                        else
                        {
                            // A failed write blocks further saves until a refresh finds newPath to
                            // be an existing file.
                            pathErrored = true;
                            RefreshInfo();
                        }
                    }
                });
                return;
            }
        }
        else
        {
            // No metadata at the target folder, so the folders are created before the blueprint is
            // written there.
            UIBlueprintHelper.CreateParentDirectory(_nracedir);
        }
        var _new_metadata = UIBlueprintHelper.GetOrInitDirMetadataForBlueprintPath(newPath, true);
        _new_metadata.name = header.name;
        _new_metadata.icons = header.icons;
        _new_metadata.desc = header.desc;
        _new_metadata.buildTime = header.buildTime;
        // Depth and the folder relative to the root are stored with the header fields, so this
        // metadata describes the new location.
        _new_metadata.depth = _path_depth;
        _new_metadata.directory = _dir;
        _src.shortName = header.name;
        _src.desc = header.desc;
        _src.icons = header.icons;
        _src.timestamp = header.buildTime;
        if (UIBlueprintHelper.SaveBlueprintToPath(_src, newPath, _new_metadata, true))
        {
            // Same follow-up as the confirmed overwrite: the inspector tracks the new file, the
            // browser reloads or goes to the root, and the blueprint inspector opens the new path.
            originalPath = newPath;
            RefreshInfo();
            var _found = Directory.Exists(_dir);
            if (_found)
            {
                browser.RefreshCurrentFolder();
            }
            else
            {
                browser.EnterDirectory(browser.rootPath);
            }
            browser.inspector.EnterFile(newPath);
        }
        else
        {
            pathErrored = true;
            RefreshInfo();
        }
    }

    public void OnDeleteClick()
    {
        // Only one delete box is open at a time; a second click replaces the first.
        if (del_box != null)
            uiGame.messageBox.CloseProgressive(del_box);
        // The message names originalPath, the file on disk, not a path that is still being typed.
        del_box = uiGame.messageBox.Show("确认删除", $"确认删除蓝图 {originalPath} ?", "确认", "取消", 0, (int obj) =>
        {
            // obj 0 : 确认
            if (obj==0) DoDeleteBook();
        });
    }

    /// <summary>
    /// Runs only from the confirm button of OnDeleteClick's box.
    /// </summary>
    public void DoDeleteBook()
    {
        del_box = null;
        // The extra metadata path comes from originalPath, and that file is deleted after the
        // payload only when the helper reports it exists.
        var _uses_extra = UIBlueprintHelper.HasExtraMetaStateFor(originalPath);
        // delete payload
        File.Delete(originalPath);
        if (_uses_extra)
        {
            // delete extra meta
            var _extrameta = UIBlueprintHelper.ExtraMetadataPathFor(originalPath);
            File.Delete(_extrameta);
        }
        // If the listed folder is gone, the browser goes up one level instead of reloading the
        // folder.
        var _found = Directory.Exists(browser.currentDirectoryInfo.FullName);
        if (_found)
        {
            // reload
            browser.RefreshCurrentFolder();
        }
        else
        {
            browser.OnUpLevelButtonClick();
        }
        // Closes the blueprint inspector, which may still show the deleted file.
        browser.inspector.Esc();
    }

    public void CancelDelete()
    {
        del_box = null;
    }

    public void SetThumbnailLayout()
    {
        // Rich text is turned on only when the name contains '<', so plain names show literally.
        thumbShortText.supportRichText = header.name.IndexOf('<') != -1;
        thumbShortText.text = header.name;
        // Five 48-px icons in a row at x = 10 + 108·i (10, 118, 226, 334, 442), y -53. Slots
        // beyond header.icons' length get 0 and show the placeholder.
        SetIconRect(thumbIconImage0.transform as RectTransform, 10 + 52 * 0 + 56 * 0, -53, 48);
        SetImageIcon(thumbIconImage0, (header.icons.Length > 0 ? header.icons[0] : 0));
        SetIconRect(thumbIconImage1.transform as RectTransform, 10 + 52 * 1 + 56 * 1, -53, 48);
        SetImageIcon(thumbIconImage1, (header.icons.Length > 1 ? header.icons[1] : 0));
        SetIconRect(thumbIconImage2.transform as RectTransform, 10 + 52 * 2 + 56 * 2, -53, 48);
        SetImageIcon(thumbIconImage2, (header.icons.Length > 2 ? header.icons[2] : 0));
        SetIconRect(thumbIconImage3.transform as RectTransform, 10 + 52 * 3 + 56 * 3, -53, 48);
        SetImageIcon(thumbIconImage3, (header.icons.Length > 3 ? header.icons[3] : 0));
        SetIconRect(thumbIconImage4.transform as RectTransform, 10 + 52 * 4 + 56 * 4, -53, 48);
        SetImageIcon(thumbIconImage4, (header.icons.Length > 4 ? header.icons[4] : 0));
    }

    public void SetIconsLayout()
    {
        // thumbIconImage0~4 Set Icon Rect.
        SetIconRect(thumbIconImage0.transform as RectTransform, ((0 % 5) * 52 + (0 % 5) * 56), ((0 / 5) * 56), 48);
        SetImageIcon(thumbIconImage0, (header.icons.Length > 0 ? header.icons[0] : 0));
        SetIconRect(thumbIconImage1.transform as RectTransform, ((1 % 5) * 52 + (1 % 5) * 56), ((1 / 5) * 56), 48);
        SetImageIcon(thumbIconImage1, (header.icons.Length > 1 ? header.icons[1] : 0));
        SetIconRect(thumbIconImage2.transform as RectTransform, ((2 % 5) * 52 + (2 % 5) * 56), ((2 / 5) * 56), 48);
        SetImageIcon(thumbIconImage2, (header.icons.Length > 2 ? header.icons[2] : 0));
        SetIconRect(thumbIconImage3.transform as RectTransform, ((3 % 5) * 52 + (3 % 5) * 56), ((3 / 5) * 56), 48);
        SetImageIcon(thumbIconImage3, (header.icons.Length > 3 ? header.icons[3] : 0));
        SetIconRect(thumbIconImage4.transform as RectTransform, ((4 % 5) * 52 + (4 % 5) * 56), ((4 / 5) * 56), 48);
        SetImageIcon(thumbIconImage4, (header.icons.Length > 4 ? header.icons[4] : 0));
    }

    public void SetIconRect(RectTransform rct, int x, int y, int w)
    {
        rct.anchoredPosition = new Vector2(x, y);
        rct.sizeDelta = new Vector2(w, w);
    }

    public void SetImageIcon(Image image, int icon)
    {
        // Ids of 0 or below show iconNeededSprite. A positive id looks up the item table, and a
        // null entry leaves the sprite null.
        if (icon > 0)
        {
            image.sprite = LDB.items.itemContainer[icon]?.iconSprite;
        }
        else
        {
            image.sprite = iconNeededSprite;
        }
    }
    
    public void OnThumbIcon0Click(int obj)
    {
        // The picker opens on the current item minus one, so an empty slot (0) passes -1.
        // header.icons is indexed directly here, so it needs five entries, unlike
        // SetThumbnailLayout's guarded reads.
        ItemPicker.Open(ItemPickerMode.FirstItem, header.icons[0]-1);
        icon_picking_idx = 0;
    }
    
    public void OnThumbIcon1Click(int obj)
    {
        ItemPicker.Open(ItemPickerMode.FirstItem, header.icons[1]-1);
        icon_picking_idx = 1;
    }
    
    public void OnThumbIcon2Click(int obj)
    {
        ItemPicker.Open(ItemPickerMode.FirstItem, header.icons[2]-1);
        icon_picking_idx = 2;
    }
    
    public void OnThumbIcon3Click(int obj)
    {
        ItemPicker.Open(ItemPickerMode.FirstItem, header.icons[3]-1);
        icon_picking_idx = 3;
    }
    
    public void OnThumbIcon4Click(int obj)
    {
        ItemPicker.Open(ItemPickerMode.FirstItem, header.icons[4]-1);
        icon_picking_idx = 4;
    }
    
    public void OnThumbIcon0RightClick(int obj)
    {
        // Clearing a slot stores 0, which SetImageIcon shows as the placeholder.
        header.icons[0] = 0;
        SetImageIcon(thumbIconImage0, 0);
    }
    
    public void OnThumbIcon1RightClick(int obj)
    {
        header.icons[1] = 0;
        SetImageIcon(thumbIconImage1, 0);
    }
    
    public void OnThumbIcon2RightClick(int obj)
    {
        header.icons[2] = 0;
        SetImageIcon(thumbIconImage2, 0);
    }
    
    public void OnThumbIcon3RightClick(int obj)
    {
        header.icons[3] = 0;
        SetImageIcon(thumbIconImage3, 0);
    }
    
    public void OnThumbIcon4RightClick(int obj)
    {
        header.icons[4] = 0;
        SetImageIcon(thumbIconImage4, 0);
    }

    public void OnItemPickerReturn(ItemProto itemProto)
    {
        // Slots 0 to 3 map to their own image. Any other value, including 4, falls to image 4.
        Image show_image_from_idx()
        {
            switch(icon_picking_idx)
            {
            case 0:
                return thumbIconImage0;
            case 1:
                return thumbIconImage1;
            case 2:
                return thumbIconImage2;
            case 3:
                return thumbIconImage3;
            case 4:
            default:
                return thumbIconImage4;
            }
        }

        Image img = show_image_from_idx();
        img.sprite = itemProto.iconSprite;
        // The picked item's id goes into the slot chosen by the last icon click. It reaches disk
        // only with the next save.
        header.icons[icon_picking_idx] = itemProto.ID;
    }
}
