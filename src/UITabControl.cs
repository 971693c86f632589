/*
 * Holds a tabbed control's settings: a tab page prefab, selected and normal tab button heights,
 * button padding, the page list and the selected page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UITabControl : MonoBehaviour
{
    public Image ContentImage;
    [SerializeField]
    public UITabPage TabPagePrefab;
    public int PageButtonHeightSelected;
    public int PageButtonHeightNormal;
    public RectOffset PageButtonPadding;
    public bool SyncButtonColors;
    public List<UITabPage> Pages;
    public UITabPage selectedPage;
    public float pagebtnsumw;
    public bool AddPageNow;
    public string AddPageName;
}
