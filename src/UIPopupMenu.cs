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
}
