/*
 * Holds one pop-up menu entry: its UI parts, label, icon and height, plus parent and child menu
 * links that let menus nest.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UIPopupMenuButton : MonoBehaviour
{
    public Button m_Button;
    [SerializeField]
    public RectTransform m_RectTransform;
    [SerializeField]
    public Text m_Text;
    [SerializeField]
    public Image m_Icon;
    [SerializeField]
    public Image m_ExpandSign;
    [SerializeField]
    public Image m_SeparateLine;
    public bool EditorMode;
    public bool ShowSeparateLine;
    public UIPopupMenu m_ParentMenu;
    public UIPopupMenu m_ChildMenu;
    public string ButtonText;
    public Sprite ButtonIcon;
    public int ButtonHeight;
    public MonoBehaviour EventReceiver;
    public string FunctionName;
    public int data;
    /// <summary>
    /// This delegate field starts null until a handler is added, so check it before invoking.
    /// </summary>
    public Action<int> onMenuButtonClick;

    // One button of a menu: its text, its data and the menu it opens.
    public class ButtonEntryData
    {
        public string content;
        public int data;
        public UIPopupMenu subMenu;
    }
}
