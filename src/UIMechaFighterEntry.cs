/*
 * Shows one fighter slot of a mecha fleet: its icon, its state colour, an hp bar and a lock
 * background. Clicks on it become changes to the Mecha. The slot is addressed by isSpace,
 * fleetIndex and fighterIndex, which the fleet entry sets before _Init. _OnOpen fetches the
 * ModuleFighter and places the row, and _OnUpdate redraws it every frame. A left click while the
 * icon panel's actionCode is 1 puts the hand's item into the slot through HandPutOne. A right
 * click moves the slot's item to the inventory or the hand. A port-config group opens on a -1
 * port-type click, closes when a type is chosen, and closes by itself once the pointer leaves all
 * its buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class UIMechaFighterEntry : ManualBehaviour
{
    public GameData gameData;
    public Mecha mecha;
    public Player player;
    [SerializeField]
    public RectTransform rectTrans;
    [SerializeField]
    public RectTransform portConfigGroupRectTrans;
    [SerializeField]
    public UIButton fighterButton;
    [SerializeField]
    public UIButton portTypeButton;
    [SerializeField]
    public Image lockedBgImage;
    [SerializeField]
    public Image fighterIconSprite;
    [SerializeField]
    public Image fighterHpFill;
    [SerializeField]
    public Color fighterIconOnColor;
    [SerializeField]
    public Color fighterIconOffColor;
    [SerializeField]
    public Color fullHpColor;
    [SerializeField]
    public Color highHpColor;
    [SerializeField]
    public Color mediumHpColor;
    [SerializeField]
    public Color lowHpColor;
    public bool isSpace;
    public int fleetIndex;
    public int fighterIndex;
    /// <summary>
    /// Copied from the mecha at init and on each port-type choice. Slots whose fighterIndex is at
    /// or above it get the lock background.
    /// </summary>
    public int unlockedFighterCount;
    public ModuleFighter fighter;
    public List<UIButton> portTypeButtons;
    public StorageComponent fighterStorage;

    public override void _OnCreate()
    {
        fighterButton.onClick += OnFighterButtonClick;
        fighterButton.onRightClick += OnFighterButtonRightClick;
        portTypeButton.onClick += OnPortTypeButtonClick;
        if(portTypeButtons == null)
        {
            // With no list assigned, every UIButton in this object and its children is collected,
            // and each one is subscribed to OnPortTypeButtonClick.
            portTypeButtons = new List<UIButton>(GetComponentsInChildren<UIButton>());
        }
        for (int i = 0; i < portTypeButtons.Count; i++)
        {
            portTypeButtons[i].onClick += OnPortTypeButtonClick;
        }
    }

    public override void _OnDestroy()
    {
        mecha = null;
        player = null;
    }

    /// <summary>
    /// When TrashTest returns 1, the slot's fighter is removed before the entry is used. Init
    /// always succeeds.
    /// </summary>
    public override bool _OnInit()
    {
        unlockedFighterCount = mecha.unlockedFighterCount;
        var isTrash = mecha.TrashTest(isSpace, fleetIndex, fighterIndex);
        if (isTrash == 1)
        {
            mecha.RemoveFighter(isSpace, fleetIndex, fighterIndex);
        }
        return true;
    }

    public override void _OnFree()
    {
        mecha = null;
        player = null;
    }

    public override void _OnRegEvent()
    {
        
    }

    public override void _OnUnregEvent()
    {
       
    }

    public override void _OnOpen()
    {
        fighter = mecha.GetFighter(isSpace, fleetIndex, fighterIndex);
        // Rows are 170 apart from x=12, so slot 2 sits at 352. The group width is max(180, 70) =
        // 180 for fleet 0 and max(180, 210) = 210 for other fleets.
        rectTrans.anchoredPosition = new Vector2(12 + 170 * fighterIndex, 0.0f);
        portConfigGroupRectTrans.anchoredPosition = new Vector2(portConfigGroupRectTrans.anchoredPosition3D.x, 0.0f);
        portConfigGroupRectTrans.sizeDelta = new Vector2(Math.Max(180.0f, (float)((fleetIndex == 0 ? 1 : 3) * 70)), portConfigGroupRectTrans.sizeDelta.y);
        portConfigGroupRectTrans.gameObject.SetActive(false);
    }

    public override void _OnClose()
    {
        
    }

    public override void _OnUpdate()
    {
        // True for slots at or beyond the unlocked count; the lock background shows for exactly
        // those slots.
        bool isUnlock = fighterIndex >= unlockedFighterCount;
        lockedBgImage.enabled = isUnlock;
        fighterIconSprite.enabled = fighter.protoId > 0;
        if (fighter.protoId > 0)
        {
            fighterIconSprite.sprite = LDB.items.Select(fighter.protoId).iconSprite;
            // A destroyed fighter pulses red at brightness 0.3 + 0.7·sin((tick % 1000)/1000); tick
            // 500 gives about 0.635. Otherwise the on or off colour follows `active`.
            Color color = fighter.destroyedTick > 0 ? Color.red.RGBMultiplied(0.3f + Mathf.Sin((float)(fighter.destroyedTick % 1000) / 1000.0f) * 0.7f) : fighter.active ? fighterIconOnColor : fighterIconOffColor;
            fighterIconSprite.color = color;
            if (fighter.hpMax > 0)
            {
                // The fraction left is (hpMax − totalDamage)/hpMax. Above 0.99 uses full, at or
                // below 0.99 high, at or below 0.4 medium, and at or below 0.15 low; 1000 hp with
                // 700 damage gives 0.3, which is medium. The chosen colour is multiplied by the
                // icon colour. With hpMax 0 the bar shows full.
                fighterHpFill.fillAmount = (float)(fighter.hpMax - fighter.totalDamage) / fighter.hpMax;
                Color fillColor = fullHpColor;
                if ((float)(fighter.hpMax - fighter.totalDamage) / fighter.hpMax <= 0.99)
                {
                    fillColor = highHpColor;
                }
                if ((float)(fighter.hpMax - fighter.totalDamage) / fighter.hpMax <= 0.4f)
                {
                    fillColor = mediumHpColor;
                }
                if ((float)(fighter.hpMax - fighter.totalDamage) / fighter.hpMax <= 0.15f)
                {
                    fillColor = lowHpColor;
                }
                fighterHpFill.color = color * fillColor;
            }
            else
            {
                fighterHpFill.fillAmount = 1.0f;
                fighterHpFill.color = color * fullHpColor;
            }
        }
        else
        {
            // An empty slot shows the port-type button only when it is within the unlocked count.
            portTypeButton.gameObject.SetActive(!isUnlock);
        }
        // The open group stays up while the pointer is over the port-type button, the fighter
        // button or any collected button, and closes otherwise.
        if (this.portConfigGroupRectTrans.gameObject.activeSelf)
        {
            if (this.portTypeButton.isPointerEnter || fighterButton.isPointerEnter)
            {
                return;
            }
            for (int i = 0; i < portTypeButtons.Count; i++)
            {
                if (portTypeButtons[i].isPointerEnter)
                {
                    return;
                }
            }
            this.portConfigGroupRectTrans.gameObject.SetActive(false);
        }
    }

    public override void _OnLateUpdate()
    {
    }
    public void OnFighterButtonClick(int obj)
    {
        // Acts only while the icon panel's actionCode is 1. Without a fighter in hand, a slot past
        // the unlocked count resets the panel, removes the fighter and plays a sound. A click with
        // the same protoId outside 7001–7010, whose last two digits fall outside 10–20, does
        // nothing.
        if (UIRoot.instance.uiGame.iconPanel.actionCode == 1)
        {
            int type = UIRoot.instance.uiGame.iconPanel.itemTypeSelected;
            if (!UIRoot.instance.uiGame.hand.hasFighter())
            {
                if (unlockedFighterCount <= fighterIndex)
                {
                    UIRoot.instance.uiGame.iconPanel.actionCode = 0;
                    UIRoot.instance.uiGame.iconPanel.payMode = 0;
                    UIRoot.instance.uiGame.iconPanel.needItemCount = 0;
                    UIRoot.instance.uiGame.iconPanel._Close();
                    mecha.RemoveFighter(isSpace, fleetIndex, fighterIndex);
                    VFAudio.Create("ui-destroy", null, Vector3.zero, true, 4);
                    return;
                }
                if(fighter.protoId == type && (type < 7001 || 7010 < type) && (type % 100 < 10 || type % 100 > 20))
                {
                    return;
                }
                if (HandPutOne(fighterIndex))
                {
                    if (UIRoot.instance.uiGame.hand.itemCount <= 0)
                    {
                        UIRoot.instance.uiGame.hand._Close();
                    }
                    // In payMode 0 each placement uses up one needed item. The panel is reset and
                    // closed when none remain.
                    if (UIRoot.instance.uiGame.iconPanel.payMode == 0)
                    {
                        UIRoot.instance.uiGame.iconPanel.needItemCount--;
                        if (UIRoot.instance.uiGame.iconPanel.needItemCount <= 0)
                        {
                            UIRoot.instance.uiGame.iconPanel.actionCode = 0;
                            UIRoot.instance.uiGame.iconPanel.payMode = 0;
                            UIRoot.instance.uiGame.iconPanel.needItemCount = 0;
                            UIRoot.instance.uiGame.iconPanel._Close();
                        }
                    }
                    VFAudio.Create("ui-click-4", null, Vector3.zero, true, 4);
                }
            }
            else
            {
                int result = UIRoot.instance.uiGame.hand.protoId;
                // With a fighter in hand, a positive protoId outside 7001–7010, or with last two
                // digits below 10 or above 20, stops here; 7005 stops because 5 < 10. HandPutOne
                // returns true, so the loop body does not run.
                if (result > 0 && (result < 7001 || 7010 < result || result % 100 < 10 || result % 100 > 20))
                {
                        return;
                }
                while (!HandPutOne(fighterIndex))
                {
                    VFAudio.Create("ui-click-1", null, Vector3.zero, true, 4);
                }
                if (UIRoot.instance.uiGame.hand.itemCount <= 0)
                {
                    UIRoot.instance.uiGame.hand._Close();
                }
                if (UIRoot.instance.uiGame.iconPanel.payMode == 0)
                {
                    UIRoot.instance.uiGame.iconPanel.needItemCount--;
                    if (UIRoot.instance.uiGame.iconPanel.needItemCount <= 0)
                    {
                        UIRoot.instance.uiGame.iconPanel.actionCode = 0;
                        UIRoot.instance.uiGame.iconPanel.payMode = 0;
                        UIRoot.instance.uiGame.iconPanel.needItemCount = 0;
                        UIRoot.instance.uiGame.iconPanel._Close();
                    }
                }
                VFAudio.Create("ui-click-4", null, Vector3.zero, true, 4);
            }
        }
    }
    public void OnFighterButtonRightClick(int obj) 
    {
        // Only unlocked slots respond. When the hand is initialised, or when it is empty, the item
        // goes to the inventory, and it is taken from the slot only if InventoryManager.Add
        // returns 1. When the hand holds items, they are passed back through the package until the
        // slot's item fits or the hand is empty. The sound depends on whether the slot is empty
        // afterwards.
        if (fighterIndex < mecha.unlockedFighterCount)
        {
            if (UIRoot.instance.uiGame.hand.inited)
            {
                if (InventoryManager.Add(fighter.protoId, 1) == 1)
                {
                    mecha.TakeTileItemFromFighter(isSpace, fleetIndex, fighterIndex, 1, out _);
                    if (fighter.protoId == 0)
                    {
                        VFAudio.Create("ui-drag-place-air", null, Vector3.zero, true, 4);
                    }
                    else
                    {
                        VFAudio.Create("ui-drag-place-2", null, Vector3.zero, true, 4);
                    }
                }
            }
            else if (UIRoot.instance.uiGame.hand.itemCount > 0)
            {
                int num = UIRoot.instance.uiGame.hand.protoId;
                if (num > 0 && (num < 7001 || 7010 < num || num % 100 < 10 || num % 100 > 20))
                {
                         return;
                }
                while (!UIRoot.instance.uiGame.hand.TryAddItemToPackage(fighter.protoId, 1, 0, false) && UIRoot.instance.uiGame.hand.itemCount > 0)
                {
                    UIRoot.instance.uiGame.hand.TryPickItemFromPackage(0);
                }
                mecha.TakeTileItemFromFighter(isSpace, fleetIndex, fighterIndex, 1, out _);
                if (fighter.protoId == 0)
                {
                    VFAudio.Create("ui-drag-place-air", null, Vector3.zero, true, 4);
                }
                else
                {
                    VFAudio.Create("ui-drag-place-2", null, Vector3.zero, true, 4);
                }
            }
            else
            {
                if (InventoryManager.Add(fighter.protoId, 1) == 1)
                {
                    mecha.TakeTileItemFromFighter(isSpace, fleetIndex, fighterIndex, 1, out _);
                    if (fighter.protoId == 0)
                    {
                        VFAudio.Create("ui-drag-place-air", null, Vector3.zero, true, 4);
                    }
                    else
                    {
                        VFAudio.Create("ui-drag-place-2", null, Vector3.zero, true, 4);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Sets the fighter's directive from the hand's protoId, stackCount and upStack, and always
    /// returns true.
    /// </summary>
    public bool HandPutOne(int _fighterIndex)
    {
        ModuleFighter fighter = mecha.GetFighter(isSpace, fleetIndex, _fighterIndex);
        fighter.SetDirective(UIRoot.instance.uiGame.hand.protoId, UIRoot.instance.uiGame.hand.stackCount, UIRoot.instance.uiGame.hand.upStack, out int _);
        return true;
    }
    /// <summary>
    /// Copies the fighter's directive into the hand's desc, and only when the slot holds something.
    /// </summary>
    public void HandTakeOne(int _fighterIndex)
    {
        ModuleFighter fighter = mecha.GetFighter(isSpace, fleetIndex, _fighterIndex);
        if (fighter.protoId > 0)
        {
            UIRoot.instance.uiGame.hand.desc = fighter.directive;
        }
    }
    public void OpenPortConfigPanel()
    {
        this.portConfigGroupRectTrans.gameObject.SetActive(true);
    }
    public void ClosePortConfigPanel()
    {
        this.portConfigGroupRectTrans.gameObject.SetActive(false);
    }
    public void OnPortTypeButtonClick(int obj)
    {
        // -1 opens the group. Any value ≥ 0 closes it and sets that value as the directive with
        // count 1. Other negative values do nothing.
        if(obj == -1)
        {
            OpenPortConfigPanel();
        }
        else if(obj >= 0)
        {
            portConfigGroupRectTrans.gameObject.SetActive(false);
            ModuleFighter fighter = mecha.GetFighter(isSpace, fleetIndex, fighterIndex);
            unlockedFighterCount = mecha.unlockedFighterCount;
            fighter.SetDirective(obj, 1, false, out _);
        }
    }
    public void SetTrans()
    {
        // Same width rule as _OnOpen: 180 for fleet 0 and 210 for other fleets.
        portConfigGroupRectTrans.sizeDelta = new Vector2(Math.Max(180, (fleetIndex == 0 ? 1 : 3) * 70), portConfigGroupRectTrans.sizeDelta.y);
    }
    /// <summary>
    /// Working in long, m′ = round-half-up(n·max(m,0)/p). Then n becomes n − m′ and m becomes m − n
    /// + m′, the two are swapped, and the new n is returned. For n=10, m=3, p=4: m′ = 32/4 = 8, n =
    /// 2, m = 1, and after the swap n=1 and m=2, so it returns 1. A p of 0 throws
    /// DivideByZeroException.
    /// </summary>
    public int split_inc(ref int n, ref int m, int p)
    {
        long dec_n = n;
        long dec_m = m;
        long dec_p = p;
        m = (int)((dec_n * (dec_m < 0 ? 0 : dec_m) + dec_p / 2) / dec_p);
        n = n - m;
        m = (int)(dec_m - dec_n + m);
        int m2 = m;
        m = n;
        n = m2;
        return m2;
    }
}
