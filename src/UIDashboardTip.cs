/*
 * Holds the settings of one dashboard tooltip: TipType names the kind of tip, either an item tip
 * or a simple general tip, and Settings carries the item, sprite, title, text, corner, offset,
 * width and delay for it. Implementing the pointer enter and exit interfaces makes Unity's event
 * system call OnPointerEnter and OnPointerExit on this component for its raycast target. The two
 * tip lists are static and shared.
 */
using BlueprintTreatise;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// IEventSystemHandler is the base interface of both pointer handlers and adds no methods of its
/// own.
/// </summary>
public class UIDashboardTip : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler
{
    // ================ inspector ================
    [Serializable]
    public struct Settings
    {
        public TipType tipType;
        public int level;
        public float delay;
        public int itemId;
        public int itemCount;
        public int itemInc;
        public Sprite tipSprite;
        public string tipTitle;
        public string tipText;
        public int corner;
        public Vector2 offset;
        public int width;
        public UIButton.ItemTipType itemTipType;
    }

    public enum TipType
    {
        None,
        Item,
        SimpleGeneral
    }

    // ================ normal field ================
    public Settings settings;
    public string tipTitleFormatString;
    public string tipTextFormatString;

    public UIDashboard uiDashboard;
    public bool isPointerEnter;
    public float enterTime;

    /// <summary>
    /// Static, so these lists are shared by every UIDashboardTip instead of belonging to any one of
    /// them.
    /// </summary>
    public static List<UIItemTip> itemTips = new List<UIItemTip>();
    public static List<UISimpleGeneralTip> simpleGeneralTips = new List<UISimpleGeneralTip>();
    public MonoBehaviour currentTip;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDisable()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LateUpdate()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerEnter(PointerEventData eventData)
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerExit(PointerEventData eventData)
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CloseTip()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshSimpleGeneralTipText()
    {
    }
}
