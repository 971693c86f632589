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

    // The button whose click opened this menu.
    public UIButton rootBtnTriggerSource;

    // A blank menu of type T under the parent.
    public static T Create<T>(Transform parent) where T : UIPopupMenu
    {
        GameObject menuObject = new GameObject("popup-menu", typeof(RectTransform));
        RectTransform menuTrans = (RectTransform)menuObject.transform;
        menuTrans.SetParent(parent, false);
        T menu = menuObject.AddComponent<T>();
        menu.m_RectTrans = menuTrans;
        menu.m_ButtonGroup = menuTrans;
        menu.childButtons = new List<UIPopupMenuButton>();
        return menu;
    }

    // The source puts the menu's buttons in.
    public UIPopupMenu SetPopupMenuSource(System.Action<UIPopupMenu> source)
    {
        source?.Invoke(this);
        return this;
    }

    public UIPopupMenu SetPivotAlign(float pivotX, float pivotY, float alignX, float alignY)
    {
        this.m_RectTrans.pivot = new Vector2(pivotX, pivotY);
        this.m_RectTrans.anchorMin = this.m_RectTrans.anchorMax = new Vector2(alignX, alignY);
        return this;
    }

    public UIPopupMenu SetRootBtnTriggerSource(UIButton button)
    {
        this.rootBtnTriggerSource = button;
        return this;
    }

    // How many of the menu's buttons can be checked, and the data of those checked.
    public UIPopupMenu.SubType subType;

    public int[] checks;

    public enum SubType
    {
        SingleSelection,
        MultipleSelection
    }

    // The buttons whose data is among the checks show their icon.
    public void UpdateChecks(int[] datas)
    {
        this.checks = datas;
        foreach (UIPopupMenuButton button in this.childButtons)
        {
            if (button.m_Icon != null)
            {
                button.m_Icon.gameObject.SetActive(System.Array.IndexOf(datas, button.data) >= 0);
            }
        }
    }

    public UIPopupMenu SetPos(Vector3 position)
    {
        this.m_RectTrans.position = position;
        return this;
    }
}
