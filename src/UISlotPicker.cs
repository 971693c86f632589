/*
 * Shows a small picker panel, tied to one output slot of a factory entity, that follows a world
 * position on screen and holds a grid of item icons that can be expanded. SetOutputEntity records
 * the entity and slot and looks up its prefab description. It hides the item controls when that
 * description marks the output as filtered, and shows the expand button only for miners and
 * fractionators. GetBGSize and GetItemPos give the panel size and icon places for a 4-column grid
 * of 40-pixel cells. Expanding grows the panel to fit filterItems, and clicking an icon collapses
 * it and calls Determine.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UISlotPicker : ManualBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField]
    public RectTransform rectTrans;
    [SerializeField]
    public RectTransform bgTrans;
    [SerializeField]
    public GameObject itemGroup;
    [SerializeField]
    public RectTransform selectTrans;
    [SerializeField]
    public Image selectImage;
    [SerializeField]
    public Text noneText;
    [SerializeField]
    public UIButton iconButtonProto;
    [SerializeField]
    public Image iconImageProto;
    [SerializeField]
    public Text iconNumberProto;
    [SerializeField]
    public UIButton expandButton;
    [SerializeField]
    public Color noneFilterColor;
    [SerializeField]
    public Color selectedFilterColor;
    public Camera cam;
    public GameData gameData;
    public GameHistoryData history;

    public int selectedIndex;

    public Vector3 position;

    public int outputEntityId;

    public int outputSlotId;

    public PrefabDesc desc;

    public bool expand;

    public List<int> filterItems;

    public List<UIButton> iconButtons;

    public List<Image> iconImages;

    public List<Text> iconNumbers;
    [HideInInspector]
    public bool isPointEnter;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
    {
        this.selectImage.color = this.noneFilterColor;
        // Caches the camera and game data once; the camera is fetched again in _OnUpdate if it
        // goes missing.
        this.cam = GameCamera.main;
        this.gameData = GameMain.data;
        this.history = GameMain.history;
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnRegEvent()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUnregEvent()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
        // Unity's object test is also false for a camera that was destroyed.
        if (!this.cam)
        {
            this.cam = GameCamera.main;
        }
        // Follows the world point every frame so the panel stays over its target as the camera
        // moves.
        this.rectTrans.position = this.cam.WorldToScreenPoint(this.position);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnLateUpdate()
    {
        // Cleared on every late update, so isPointEnter is true only from an enter event until the
        // next late update, not for as long as the pointer stays.
        this.isPointEnter = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vector2 GetBGSize(int itemCount)
    {
        int num = 4;
        // Rows are rounded up, so 5 items fill 2 rows. Width = 17 + 4 * 40 = 177, plus 25 when
        // expanded with at least one item, and height = 17 + 2 * 40 = 97. With 0 items the size is
        // (177, 17).
        int num2 = (int)Math.Ceiling((double)((float)itemCount / (float)num));
        float x = 17f + (float)num * 40f + ((this.expand & itemCount > 0) ? 25f : 0f);
        float y = 17f + (float)num2 * 40f;
        return new Vector2(x, y);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vector2 GetItemPos(int idx, int itemCount)
    {
        int num = 4;
        float num2 = (float)(idx % num);
        // Icons fill rows of 4 from left to right, then move down. idx 5 is column 1, row 1, at
        // (26.5 + 40, -22 - 40) = (66.5, -62), or (54, -62) when expanded.
        Vector2 result = new Vector2(26.5f + num2 * 40f, -22f - (float)Math.Floor((double)((float)idx / (float)num)) * 40f);
        if (this.expand)
        {
            result += new Vector2(-12.5f, 0f);
        }
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetOutputEntity(int entityId, int slot)
    {
        this.outputEntityId = entityId;
        this.outputSlotId = slot;
        this.expand = false;
        // Entity 0 leaves desc null. A spray coater's description comes from its item proto, and
        // any other entity's comes from its cargoTraffic.
        this.desc = ((entityId == 0) ? null : (PrefabDesc.IsSpraycoaterEntity(entityId) ? LDB.items.Select(this.gameData.factory.entityPool[entityId].protoId).prefabDesc : this.gameData.factory.entityPool[entityId].cargoTraffic.prefabDesc));
        // A filtered output hides the selection and the icon group.
        bool flag = this.desc != null && this.desc.isOutputFiltered;
        this.selectTrans.gameObject.SetActive(!flag);
        this.itemGroup.SetActive(!flag);
        this.rectTrans.sizeDelta = this.GetBGSize(0);
        this.expandButton.gameObject.SetActive(EntityData.IsMinerOrFractionator(this.gameData.factory, entityId));
        this.SetFilterToEntity();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetFilterToEntity()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnExpandClick(int obj)
    {
        this.expand = !this.expand;
        if (this.expand)
        {
            this.rectTrans.sizeDelta = this.GetBGSize(this.filterItems.Count);
        }
        else
        {
            this.rectTrans.sizeDelta = this.GetBGSize(0);
        }
        if (this.expand)
        {
            this.expandButton.highlighted = true;
            return;
        }
        this.expandButton.highlighted = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnIconButtonClick(int idx)
    {
        this.selectedIndex = idx;
        this.selectImage.color = this.selectedFilterColor;
        this.selectTrans.gameObject.SetActive(true);
        this.itemGroup.SetActive(true);
        this.expand = false;
        this.rectTrans.sizeDelta = this.GetBGSize(0);
        this.expandButton.highlighted = false;
        // Determine runs after the panel is collapsed and the selection is shown.
        this.Determine();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Determine()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerEnter(PointerEventData _eventData)
    {
        this.isPointEnter = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerExit(PointerEventData _eventData)
    {
        this.isPointEnter = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnApplicationFocus(bool focus)
    {
        // Unity sends this when the application gains or loses focus. Losing focus closes the
        // picker only outside view mode and only for a filtered output.
        if (!UIGame.viewMode && !focus && this.desc != null && this.desc.isOutputFiltered)
        {
            this._Close();
        }
    }
}
