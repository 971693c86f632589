/*
 * Holds the inspector settings of a pop-up menu: its rect transforms, a button prefab, padding,
 * collapse time and its child buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// ExecuteInEditMode lets Unity run this component's callbacks in the editor as well as in play
/// mode.
/// </summary>
[ExecuteInEditMode]
public class UIPopupMenu : MonoBehaviour
{
    [SerializeField]
    public RectTransform m_RectTrans;
    [SerializeField]
    public RectTransform m_ButtonGroup;
    [SerializeField]
    public UIPopupMenuButton m_MenuButtonPrefab;
    public bool EditorMode;
    public bool FixedMenu;
    public RectOffset Padding;
    public string AddMenuButtonName;
    public bool AddMenuButtonNow;
    public bool ShowAllSeparateLines;
    public float CollapseTime;
    public List<UIPopupMenuButton> childButtons;

    public RectTransform rectTrans
    {
        get
        {
            return this.m_RectTrans;
        }
    }

    // A menu under the parent with a button for each entry; a click on one calls onSelect with its entry.
    public static UIPopupMenu CreatePopupMenu(RectTransform parent, List<UIGenericMenuButton.MenuData> menuDatas, System.Action<UIGenericMenuButton.MenuData> onSelect)
    {
        GameObject menuObject = new GameObject("popup-menu", typeof(RectTransform));
        RectTransform menuTrans = (RectTransform)menuObject.transform;
        menuTrans.SetParent(parent, false);
        UIPopupMenu menu = menuObject.AddComponent<UIPopupMenu>();
        menu.m_RectTrans = menuTrans;
        menu.m_ButtonGroup = menuTrans;
        menu.childButtons = new List<UIPopupMenuButton>();
        if (menuDatas != null)
        {
            foreach (UIGenericMenuButton.MenuData menuData in menuDatas)
            {
                GameObject buttonObject = new GameObject("menu-button", typeof(RectTransform));
                buttonObject.transform.SetParent(menuTrans, false);
                UIPopupMenuButton menuButton = buttonObject.AddComponent<UIPopupMenuButton>();
                menuButton.m_RectTransform = (RectTransform)buttonObject.transform;
                menuButton.m_ParentMenu = menu;
                menuButton.m_Button = buttonObject.AddComponent<Button>();
                GameObject textObject = new GameObject("text", typeof(RectTransform));
                textObject.transform.SetParent(buttonObject.transform, false);
                menuButton.m_Text = textObject.AddComponent<Text>();
                menuButton.m_Text.text = menuData.menuFunctionType.ToString();
                UIGenericMenuButton.MenuData entry = menuData;
                menuButton.m_Button.onClick.AddListener(delegate
                {
                    if (onSelect != null)
                    {
                        onSelect(entry);
                    }
                });
                menu.childButtons.Add(menuButton);
            }
        }
        return menu;
    }
}
