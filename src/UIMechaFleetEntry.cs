/*
 * One fleet row of the mecha window: a title, a fighter count and a config button, plus
 * fighter-slot entries cloned from a template. _OnInit takes fleetIndex from the row's sibling
 * position, reads fleet fleetIndex+1 from the Mecha, and creates or re-addresses the fighter
 * entries: 2 for fleet 0 and 4 for other fleets. _OnUpdate keeps the count text current. A left
 * click on the config button opens the icon panel to pick a type for a manual fleet; a right click
 * removes the fleet.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;

public class UIMechaFleetEntry : ManualBehaviour
{
    public GameData gameData;
    public Mecha mecha;
    public ModuleFleet fleet;
    public UIMechaWindow mechaWindow;
    [SerializeField]
    public RectTransform rectTrans;
    [SerializeField]
    public Text titleText;
    [SerializeField]
    public Text countText;
    [SerializeField]
    public Image titleBg;
    [SerializeField]
    public Color titleNormalColor;
    [SerializeField]
    public Color titleHighlightColor;
    [SerializeField]
    public UIMechaFighterEntry fighterEntry;
    [SerializeField]
    public UIButton configBtn;
    public bool isSpace;
    public int fleetIndex;
    public int fleetProtoId;
    public List<UIMechaFighterEntry> fighterEntries;

    public override void _OnCreate()
    {
        // Both clicks go to one handler, tagged with the mouse button used.
        configBtn.onClick += obj => OnConfigButtonClick(obj, PointerEventData.InputButton.Left);
        configBtn.onRightClick += obj => OnConfigButtonClick(obj, PointerEventData.InputButton.Right);
    }

    public override void _OnDestroy()
    {
        this.mecha = null;
    }

    public override bool _OnInit()
    {
        // The row's sibling index minus 1 gives the fleet, so the child at index 2 is fleet 1,
        // titled "02". Fleet 0 is always treated as ground; other fleets keep the isSpace already
        // set.
        fleetIndex = this.transform.GetSiblingIndex() - 1;
        base.transform.Find("echelon/title-text").GetComponent<Text>().text = (fleetIndex + 1).ToString("00");
        if (fleetIndex == 0)
        {
            isSpace = false;
        }
        ModuleFleet fleet = mecha.GetFleet(isSpace, fleetIndex + 1);
        Text titleText = this.titleText;
        int protoId = fleet.protoId;
        // A protoId strictly between 7000 and 8000 gets one translated title, and anything else
        // gets the other.
        titleText.text = ((protoId > 7000 && protoId < 8000) ? "大舰队".Translate() : "小舰队".Translate());
        // Capacity is 10 in space and 3 on the ground, so a ground fleet with two fighters reads
        // "2/3".
        int total = isSpace ? 10 : 3;
        countText.text = mecha.GetFleetFighterCount(isSpace, fleetIndex + 1) + "/" + total;
        fleetProtoId = fleet.protoId;
        // Manual fleets get the normal title colour; all others get the highlight colour.
        titleBg.color = (Mecha.TestIsManualFleet(fleetProtoId)) ? titleNormalColor : titleHighlightColor;
        fleetIndex = this.transform.GetSiblingIndex() - 1;
        if (fleetIndex == 0)
        {
            isSpace = false;
        }
        RectTransform rectTransform = (RectTransform)fighterEntry.transform;
        // Missing entries are cloned beside the template and given mecha, player, gameData and
        // their slot address before _Init, so their _OnInit can check the right slot. Entries that
        // already exist only have their address and player refreshed.
        for (int i = 0; i < ((fleetIndex == 0) ? 2 : 4); i++)
        {
            if (fighterEntries.Count <= i)
            {
                UIMechaFighterEntry fighterEntry = GameObject.Instantiate(this.fighterEntry, rectTransform.parent);
                fighterEntry.mecha = mecha;
                fighterEntry.player = GameMain.mainPlayer;
                fighterEntry.gameData = gameData;
                fighterEntry.fleetIndex = fleetIndex;
                fighterEntry.fighterIndex = i;
                fighterEntry.isSpace = isSpace;
                fighterEntry._Init();
                fighterEntry.gameObject.SetActive(true);
                fighterEntries.Add(fighterEntry);
            }
            fighterEntries[i].fleetIndex = fleetIndex;
            fighterEntries[i].fighterIndex = i;
            fighterEntries[i].isSpace = isSpace;
            fighterEntries[i].player = GameMain.mainPlayer;
        }
        return true;
    }

    public override void _OnFree()
    {
        this.mecha = null;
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

    // The count of the fleet's slots that hold a fighter follows the slots.
    public override void _OnUpdate()
    {
        countText.text = mecha.GetFleetFighterCount(isSpace, fleetIndex + 1) + "/" + (isSpace ? 10 : 3);
    }   

    public override void _OnLateUpdate()
    {
        
    }

    public void OnConfigButtonClick(int obj, PointerEventData.InputButton mouseButton)
    {
        if (mouseButton == PointerEventData.InputButton.Left)
        {
            // For a non-manual fleet a left click only clears the title highlight.
            if(!Mecha.TestIsManualFleet(fleetProtoId))
            {
                titleBg.color = titleNormalColor;
            }
            else
            {
                // Sets the icon panel up as a fleet-type picker (actionCode 3, sort class 5, no
                // item cost), refreshes it, opens it and pushes its state.
                UIRoot.instance.uiGame.iconPanel.popupMode = UIIconPanel.PopupMode.onMechaWindow;
                UIRoot.instance.uiGame.iconPanel.actionCode = 3;
                UIRoot.instance.uiGame.iconPanel.signalIconSortClass = 5;
                UIRoot.instance.uiGame.iconPanel.needItemCount = 0;
                UIRoot.instance.uiGame.iconPanel.actionTitle = "选择舰队类型".Translate();
                UIRoot.instance.uiGame.iconPanel.needCategory = "";
                UIRoot.instance.uiGame.iconPanel.earlyStop = true;
                UIRoot.instance.uiGame.iconPanel.refreshFrame = 0;
                UIRoot.instance.uiGame.iconPanel.Refresh();
                UIRoot.instance.uiGame.iconPanel._Open();
                UIRoot.instance.uiGame.iconPanel.TryPushOnState();
            }
        }
        else if (mouseButton == PointerEventData.InputButton.Right)
        {
            mecha.RemoveFleet(isSpace, fleetIndex + 1);
        }
    }

    /// <summary>
    /// Resizes every fighter's config group. With withSwitchGroup, the space switch group (index 0)
    /// or the ground one (index 1) is moved to sibling index fleetListTrans.childCount − 1.
    /// </summary>
    public void SetTrans(bool withSwitchGroup)
    {
        for (int i = 0; i < fighterEntries.Count; i++)
        {
            fighterEntries[i].SetTrans();
        }
        if(withSwitchGroup)
        {
            mechaWindow.switchGroups[isSpace ? 0 : 1].SetSiblingIndex(mechaWindow.fleetListTrans.childCount - 1);
        }
    }
}
