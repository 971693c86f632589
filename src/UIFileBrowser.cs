/*
 * Lists the folder typed into m_CurrentPath in a UIListView. Update watches the path text and
 * calls UpdateList, which clears the list and adds one node per file, then one per entry from
 * GetDrivers followed by the folder's sub-folders. Icons come from FileSprite, DirectorySprite and
 * DriveSprite, and SpecifySprites overrides the file icon by lower-cased extension.
 * OnFileNodeDoubleClick sends double-clicks to the directory or file event, and OnBackClick moves
 * the path up one level.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class UIFileBrowser : MonoBehaviour {
    [SerializeField] public InputField m_CurrentPath;
    [SerializeField] public UIListView m_FileList;
    public string SearchPattern = "*";
    [Serializable]
    public class ExtDesc {
        public string Ext;
        public Sprite Icon;
    }
    public Sprite DriveSprite;
    public Sprite DirectorySprite;
    public Sprite FileSprite;
    public ExtDesc[] SpecifySprites;
    /// <summary>
    /// Built once, on the first listing that gets this far; later edits to SpecifySprites are not
    /// picked up. Keys are compared with Path.GetExtension output, so Ext must include the dot, as
    /// in .png.
    /// </summary>
    public Dictionary<string, Sprite> _specifySprite = null;
    public string _lastCurrentPath;
    public string currentPath
    {
        get { return m_CurrentPath.text; }
        set { m_CurrentPath.text = value; }
    }
    public string selectedPath
    {
        // Needs at least one selected node; with none, indexing Selections throws.
        get { return m_FileList.GetSelectedAtIndex<UIFileBrowserNode>(0).fullPath; }
    }
    public SelectEvent onDirectoryDoubleClick;
    public SelectEvent onFileDoubleClick;
    public void Start() {
        UpdateList(currentPath);
    }
    public void Update() {
        // Any change to the text reloads the list, whether from typing, OnBackClick or code;
        // _lastCurrentPath starts null, so the first Update rebuilds the list once more after
        // Start.
        if (currentPath != _lastCurrentPath) {
            UpdateList(currentPath);
            _lastCurrentPath = currentPath;
        }
    }
    public void UpdateList(string path) {
        m_FileList.Clear();
        var dirs = GetDrivers();
        // Any exception, such as a missing or unreadable path, is swallowed and leaves the list
        // empty, drives included.
        try {
            var _dirs = Directory.GetDirectories(path, SearchPattern);
            var _files = Directory.GetFiles(path, SearchPattern);
            var _dirs_arr = new string[dirs.Length + _dirs.Length];
            Array.Copy(dirs, _dirs_arr, dirs.Length);
            Array.Copy(_dirs, 0, _dirs_arr, dirs.Length, _dirs.Length);
            var dirs_arr = _dirs_arr;
            var files_arr = _files;
            if (_specifySprite == null) {
                _specifySprite = new Dictionary<string, Sprite>();
                if (SpecifySprites != null)
                    foreach (var desc in SpecifySprites)
                        if (desc != null && !string.IsNullOrEmpty(desc.Ext))
                            _specifySprite[desc.Ext.ToLower()] = desc.Icon;
            }
            foreach (var file in files_arr) {
                var item = m_FileList.AddItem<UIFileBrowserNode>();
                item.m_Text.text = Path.GetFileName(file);
                item.fullPath = file;
                item.m_Parent = this;
                // A file without an extension looks up ".", so a SpecifySprites entry with Ext "."
                // covers such files.
                var file_ext = (Path.HasExtension(file) ? Path.GetExtension(file) : ".").ToLower();
                if (FileSprite)
                    item.m_Icon.sprite = FileSprite;
                if (_specifySprite.TryGetValue(file_ext, out var sprite))
                    item.m_Icon.sprite = sprite;
            }
            foreach (var dir in dirs_arr) {
                var item = m_FileList.AddItem<UIFileBrowserNode>();
                item.m_Text.text = Path.GetFileName(dir);
                // A drive root has an empty file name, so the full path is shown instead.
                if (item.m_Text.text.Length == 0)
                    item.m_Text.text = dir;
                item.fullPath = dir;
                item.m_Parent = this;
                if (DirectorySprite)
                    item.m_Icon.sprite = DirectorySprite;
                // For entries that came from GetDrivers, the drive icon replaces the folder icon.
                if (DriveSprite && dirs.Contains(dir))
                    item.m_Icon.sprite = DriveSprite;
            }
        }
        catch (Exception) { }
    }
    public void OnFileNodeDoubleClick() {
        var data = m_FileList.LastSelectedNode;
        var item = m_FileList.GetLastSelected<UIFileBrowserNode>();
        if (item.isDirectory)
            onDirectoryDoubleClick.Invoke(this, item.fullPath, data);
        else
            onFileDoubleClick.Invoke(this, item.fullPath, data);
    }
    public void OnBackClick() {
        // If the parent does not exist, the path becomes empty, and the next listing fails and
        // leaves the list empty.
        var dir = ValidDirectory(currentPath + "/..");
        currentPath = dir;
    }
    /// <summary>
    /// Return the absolute form of an existing folder or file path, or an empty string when nothing
    /// exists at it.
    /// </summary>
    public static string ValidDirectory(string dir) {
        return Directory.Exists(dir) ? new DirectoryInfo(dir).FullName : string.Empty;
    }
    public static string ValidFilename(string dir) {
        return File.Exists(dir) ? new FileInfo(dir).FullName : string.Empty;
    }
}
public partial class UIFileBrowser {
    // Raised with the browser, the full path and the node's data on a double click of a directory or a file.
    [Serializable]
    public class SelectEvent : UnityEngine.Events.UnityEvent<UIFileBrowser, string, UIData> {
    }
    // The roots of the machine's drives, listed before the directories of the current path.
    public string[] GetDrivers() {
        return Directory.GetLogicalDrives();
    }
}
