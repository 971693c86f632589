/*
 * Holds one file-browser row's icon, label and owning browser; setting fullPath also records
 * whether it names an existing directory, which OnFileNodeDoubleClick uses to choose the event.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class UIFileBrowserNode : MonoBehaviour {
    [SerializeField] public Image m_Icon;
    [SerializeField] public Text m_Text;
    public UIFileBrowser m_Parent;
    public bool _isDir = false;
    public string _fullPath = null;
    public bool isDirectory { get { return _isDir; } }
    public string fullPath
    {
        get { return _fullPath; }
        set { _fullPath = value; _isDir = Directory.Exists(_fullPath); }
    }
    public void SetIcon(Sprite icon) {
        m_Icon.sprite = icon;
    }
}
