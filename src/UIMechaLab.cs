/*
 * Holds the references for a mecha lab panel: a group and background rect, a supply button whose
 * toggle icon has on and off sprites, and a prefab for item entries kept in labItems. The panel
 * follows the ManualBehaviour lifecycle of create, init, open, update, close and free through its
 * overrides.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UIMechaLab : ManualBehaviour
{
    [SerializeField]
    public RectTransform miniLabGroup;
    [SerializeField]
    public RectTransform miniLabBg;
    [SerializeField]
    public UIButton supplyButton;
    [SerializeField]
    public Image supplyToggleIcon;
    [SerializeField]
    public Sprite toggleOnSprite;
    [SerializeField]
    public Sprite toggleOffSprite;
    [SerializeField]
    public UIMechaLabItem labItemPrefab;
    public MechaLab lab;
    /// <summary>
    /// A SortedDictionary, so iterating it visits entries in ascending key order.
    /// </summary>
    public SortedDictionary<int, UIMechaLabItem> labItems;
    public UIGame uiGame;
    public List<int> _tmp_ints;
    public float _lerpFactorPos;
    [SerializeField]
    public float minBgSize;
    /// <summary>
    /// NonSerialized, so Unity neither saves this reference nor shows it in the Inspector; it
    /// exists only at runtime.
    /// </summary>
    [System.NonSerialized]
    public UITechNode centerViewNode;
    public float lerpFactorPos {
        get {
            return default;
        }
        set {
        }
    }
    public float bgSize {
        get {
            return default;
        }
    }
    public override void _OnCreate()
    {
    }
    public override void _OnDestroy()
    {
    }
    public override bool _OnInit()
    {
        return default;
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
    public void SetPosX()
    {
    }
    public bool DetermineVisible()
    {
        return default;
    }
    public override void _OnUpdate()
    {
    }
    public void OnSupplyButtonClick()
    {
    }
}
