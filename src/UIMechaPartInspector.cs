/*
 * Shows and hides the panel for the selected mecha part and keeps the camera focus, the part grid
 * and the colour cards in step with the selection. SetSelectedPartId is the single entry point.
 * Choosing the current part again closes the panel through the editor. A new id updates the shared
 * selectedIndex and selectTime, shows or hides the canvas group, and asks the part group and
 * colour cards to refresh. Each frame the title is reread from the selected part, and Escape
 * selects part 0, which hides the panel.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static UnityEngine.UI.CanvasScaler;
using static UnityEngine.UI.GridLayoutGroup;

public class UIMechaPartInspector : ManualBehaviour
{
    public UIMechaEditor mechaEditor;
    public UIMechaPartGroup partGroup;
    public RectTransform rectTrans;
    public CanvasGroup canvasGroup;
    public Text nameText;
    public UIButton inheritCheckBox;
    public Image inheritCheckIcon;
    public UIMechaColorCards colorCards;

    public int partId;
    public MechaArmorModel mechaModel;

    public float opened_time;

    public void SetSelectedPartId(int _partId)
    {
        // Reselecting the open part closes it. The tip appears only while ignoreParentGroups is
        // false, and that flag is true only while a positive id is shown.
        if (partId == _partId)
        {
            if (!canvasGroup.ignoreParentGroups)
                mechaEditor.UIRoot.warningTip.AddTipLog("排查器已关闭的提示".Translate());
            mechaEditor.ReactivePartInspector(false);
        }
        else
        {
            // Ids 13 to 15 map to armor entries 0 to 2 of the main mecha, which the camera then
            // focuses on.
            if (mechaModel != null && _partId != 0 && _partId >= 13 && _partId <= 15) //操作末端模型
            {
                var armor = mechaModel.mainMecha.groupForeach.armors[(_partId - 13)];
                armor?.FocusCameraTo();
            }

            if (mechaModel != null && _partId != 0 && (_partId < 13 || _partId > 15)) //清理末端观察
            {
                mechaModel.mainMecha.groupForeach.ClearFocus();
            }

            MechaParts parts = mechaEditor.mainPlayer.mecha.parts;
            parts.selectedIndex = _partId;
            this.partId = _partId;

            // An id of 0 or less hides and disables the panel and records the closing time. Any
            // positive id shows the panel and makes it ignore parent canvas groups.
            if (_partId <= 0)
            {
                canvasGroup.alpha = 0;
                canvasGroup.interactable = false;
                canvasGroup.blocksRaycasts = false;
                canvasGroup.ignoreParentGroups = false;
                opened_time = Time.time;
            }
            else
            {
                canvasGroup.alpha = 1;
                canvasGroup.interactable = true;
                canvasGroup.blocksRaycasts = true;
                canvasGroup.ignoreParentGroups = true;
                opened_time = 0;
                mechaModel.mainMecha.groupForeach.ClearFocus();
            }
            // The part group holds a reference to this inspector only while a part is selected.
            // Its redraw makes tile highlights and labels follow the new selection.
            if (partGroup != null)
                partGroup.inspector = _partId == 0 ? null : this;
            if (partGroup != null)
                partGroup.OnSelectedPartChange();

            if (colorCards != null)
                colorCards.UpdateColorList();
            // A selector of -1 leaves no colour card selected after the list is rebuilt.
            if (colorCards != null)
                colorCards.currentSelector = -1;

            mechaEditor.mainPlayer.mecha.parts.selectTime = Time.time;
        }

    }

    public override void _OnCreate()
    {
        base._OnCreate();

        canvasGroup.alpha = 0;
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
        canvasGroup.ignoreParentGroups = false;
    }

    public override void _OnDestroy()
    {
        base._OnDestroy();
    }

    public override bool _OnInit()
    {
        return base._OnInit();
    }

    public override void _OnFree()
    {
        base._OnFree();
    }

    public override void _OnRegEvent()
    {
        base._OnRegEvent();
        inheritCheckBox.onClick += OnInheritCheckBoxClick;
    }

    public override void _OnUnregEvent()
    {
        base._OnUnregEvent();
        inheritCheckBox.onClick -= OnInheritCheckBoxClick;
    }

    public override void _OnOpen()
    {
        base._OnOpen();
    }

    public override void _OnClose()
    {
        base._OnClose();
    }

    public override void _OnUpdate()
    {
        if (gameObject.activeSelf)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                SetSelectedPartId(0);
            }
            else if (Time.time - opened_time <= 5f)
            {
                // The editor's own escape input counts only while Time.time - opened_time is at
                // most 5. With opened_time at 10, a press at time 14 selects part 0, while a press
                // at 16 does not.
                if (mechaEditor.input.escape)
                    SetSelectedPartId(0);
            }
        }
        RefreshTitle();
    }

    public void RefreshTitle()
    {
        var part = mechaEditor.mainPlayer.mecha.parts.Find(partId);
        nameText.text = part.name;
    }

    public void OnInheritCheckBoxClick(int obj)
    {
        mechaEditor.DoApplyInheritPart(mechaEditor.mainPlayer.armModelIndex, partId, 0);
    }

}
