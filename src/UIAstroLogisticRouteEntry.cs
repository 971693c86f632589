/*
 * Shows one logistics route between two worlds as a row of item slots, and turns slot clicks into
 * transport settings on both ends. The owning route panel supplies gameData and galacticTransport
 * at init. The caller then sets thisAstroId and otherAstroId, and ApplyAstroDistance and Refresh
 * fill in the distance label and the icons. A left click on any slot opens the item picker, whose
 * return adds an item and writes a supply setting for this world and a demand setting for the
 * other. Right clicks write the same settings for the slot's item and, in the full list, drop it.
 * itemIds and itemBtns are paired by index, and each button's data holds its slot index.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using LogisticKind = ELogisticStorage;

public class UIAstroLogisticRouteEntry : ManualBehaviour
{
    [SerializeField]
    public UIAstroLogisticRoutePanel routePanel;

    [SerializeField]
    public RectTransform rt;

    [SerializeField]
    public GameObject simpleItemsGroupGo;

    [SerializeField]
    public GameObject itemsGroupGo;

    [SerializeField]
    public Text nameText;

    [SerializeField]
    public UIButton simpleItemBtn0;

    [SerializeField]
    public UIButton simpleItemBtn1;

    [SerializeField]
    public UIButton simpleItemBtn2;

    [SerializeField]
    public Image simpleItemIcon0;

    [SerializeField]
    public Image simpleItemIcon1;

    [SerializeField]
    public Image simpleItemIcon2;

    [SerializeField]
    public Text stationCountText;

    [SerializeField]
    public Text distanceText;

    [SerializeField]
    public UIButton itemBtnPrefab;

    [SerializeField]
    public Sprite addItemSprite;

    [SerializeField]
    public Sprite fullTransparentSprite;

    /// <summary>
    /// Item ids shown in the slots. After Refresh the list is padded with zeros to at least six,
    /// and zero marks an empty slot.
    /// </summary>
    public List<int> itemIds;

    public List<UIButton> itemBtns;

    public GameData gameData;

    public GalacticTransport galacticTransport;

    /// <summary>
    /// Astro ids for the two ends of the route. _OnInit resets them to 0, so they must be set
    /// before ApplyAstroDistance or any click handler runs.
    /// </summary>
    public int thisAstroId;

    public int otherAstroId;

    public double astroDistance;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {
        // A capacity of six matches the slot count that Refresh pads to.
        itemIds = new List<int>(6);
        itemBtns = new List<UIButton>(6);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
    {
        // Takes its shared game references from the owning panel, so the panel's gameData and
        // galacticTransport must already be set.
        gameData = routePanel.gameData;
        galacticTransport = routePanel.galacticTransport;
        thisAstroId = 0;
        otherAstroId = 0;
        astroDistance = 0.0;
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
        RefreshSimpleItems();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearItems()
    {
        foreach (var btn in itemBtns)
        {
            Destroy(btn.gameObject);
        }
        itemBtns.Clear();
        itemIds.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddItem(int itemId)
    {
        itemIds.Add(itemId);
        // The button's data is the index the id just took; for example, the third item added gets
        // 2. The click handlers use it to index itemIds.
        var button = Instantiate(itemBtnPrefab, itemsGroupGo.transform);
        button.data = itemIds.Count - 1;
        button.OnR += OnItemButtonRightClick;
        button.OnL += OnItemButtonClick;
        itemBtns.Add(button);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetItemCount()
    {
        return itemIds.Count;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ApplyAstroDistance()
    {
        // Distance is measured from the other end to this end, then shown rounded up after
        // dividing by 400000: 1,000,000 gives 2.5, shown as 3ly.
        astroDistance = galacticTransport.CalcRopDistance(otherAstroId, thisAstroId);
        distanceText.text = string.Concat(Math.Ceiling(astroDistance / 400000.0), "ly");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SortItems()
    {
        // Sorts only itemIds, in ascending order, using the comparer below. itemBtns keep their
        // order, so after sorting each button shows whatever id now sits at its index.
        itemIds.Sort(SortItems);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int SortItems(int lhs, int rhs)
    {
        // Returns the plain difference, which is negative when lhs is smaller, so ids go in
        // ascending order and zero slots come first.
        return lhs - rhs;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh()
    {
        // Pads to six slots with placeholder id 0. Each placeholder gets a transparent normal
        // colour, a faint highlight, a darker pressed tint and a disabled UIButton component, and
        // its data is the index it is about to take.
        while (itemIds.Count < 6)
        {
            var button = Instantiate(itemBtnPrefab, itemsGroupGo.transform);
            button.transitions[0].normalColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);
            button.transitions[0].highlightedColor = new Color(0.0f, 0.0f, 0.0f, 0.118f);
            button.transitions[0].pressedColor = new Color(0.0f, 0.0f, 0.0f, 0.392f);
            button.transitions[0].ApplyColor(0.0f);
            button.enabled = false;
            button.data = itemIds.Count;
            button.OnR += OnItemButtonRightClick;
            button.OnL += OnItemButtonClick;
            itemIds.Add(0);
            itemBtns.Add(button);
        }
        // Worked example: itemIds [5, 3] are padded to [5, 3, 0, 0, 0, 0] and sorted to [0, 0, 0,
        // 0, 3, 5], so the four add-item icons come first and the real items last.
        SortItems();
        var itemProtoSet = LDB.items;
        for (int i = 0; i < itemBtns.Count; i++)
        {
            // Each button must have a child named image with an Image component. Ids above zero
            // take the item's icon from LDB.items; zero or below takes addItemSprite.
            var image = itemBtns[i].transform.Find("image").GetComponent<Image>();
            if (itemIds[i] > 0)
            {
                image.sprite = itemProtoSet.Select(itemIds[i]).iconSprite;
            }
            else
            {
                image.sprite = addItemSprite;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public float CalculateExtraHeight()
    {
        // Extra vertical offset the panel uses when placing the add-route row below this entry: 45
        // when the item group is active in the hierarchy, -60 when it is not.
        return itemsGroupGo.gameObject.activeInHierarchy ? 45f : -60f;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSimpleItemButtonClick(int data)
    {
        // The slot index is ignored: whichever slot was clicked, the picked item is added through
        // OnItemPickerReturn.
        UIItemPicker.Popup(new Vector2(160f, -180f), OnItemPickerReturn);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSimpleItemButtonRightClick(int data)
    {
        int itemCount = GetItemCount();
        // Acts only for an existing slot, and only while there are at most six ids.
        if (data < itemCount && itemCount <= 6)
        {
            AstroData thisAstro = gameData.galaxy.GetAstroData(thisAstroId);
            AstroData otherAstro = gameData.galaxy.GetAstroData(otherAstroId);
            // A world's end gets a setting only if it is a planet, its uPosition magnitude is
            // under 99999999, its planet data exists and its id matches the astro id. The call
            // always goes through the local planet's factory, passing the target factory's
            // planetId.
            if (thisAstro.type == EAstroType.Planet && thisAstro.uPosition.magnitude < 99999999.0 && thisAstro.planet != null && thisAstro.planet.id == thisAstroId)
            {
                // Writes a Supply setting for this end with the slot's item id and the fixed
                // arguments 100, 0, false, false; the other end below gets Demand with the same
                // arguments.
                gameData.localPlanet.factory.SetPilerConfig(thisAstro.planet.factory.planetId, EStorageType.Trash, LogisticKind.Supply, itemIds[data], 100, 0, false, false);
            }
            if (otherAstro.type == EAstroType.Planet && otherAstro.uPosition.magnitude < 99999999.0 && otherAstro.planet != null && otherAstro.planet.id == otherAstroId)
            {
                gameData.localPlanet.factory.SetPilerConfig(otherAstro.planet.factory.planetId, EStorageType.Trash, LogisticKind.Demand, itemIds[data], 100, 0, false, false);
            }
            // Unlike OnItemButtonRightClick, this handler leaves the id in itemIds and only
            // redraws the icons.
            Refresh();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnItemButtonClick(int data)
    {
        UIItemPicker.Popup(new Vector2(160f, -180f), OnItemPickerReturn);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnItemButtonRightClick(int data)
    {
        int itemCount = GetItemCount();
        // There is no upper bound on the count here, and each world is looked up by PlanetById
        // with a null and factory check instead of the astro checks used elsewhere.
        if (data < itemCount)
        {
            var planetData = gameData.galaxy.PlanetById(thisAstroId);
            if (planetData != null && planetData.factory != null)
            {
                gameData.localPlanet.factory.SetPilerConfig(planetData.factory.planetId, EStorageType.Trash, LogisticKind.Supply, itemIds[data], 100, 0, false, false);
            }
            planetData = gameData.galaxy.PlanetById(otherAstroId);
            if (planetData != null && planetData.factory != null)
            {
                gameData.localPlanet.factory.SetPilerConfig(planetData.factory.planetId, EStorageType.Trash, LogisticKind.Demand, itemIds[data], 100, 0, false, false);
            }
            // Removing the id shifts later ids down one index, and Refresh then pads back to six
            // and re-sorts. Example: removing slot 4 from [0, 0, 0, 0, 3, 5] gives [0, 0, 0, 0,
            // 5], which is padded and sorted to [0, 0, 0, 0, 0, 5].
            itemIds.RemoveAt(data);
            Destroy(itemBtns[itemBtns.Count - 1].gameObject);
            itemBtns.RemoveAt(itemBtns.Count - 1);
            Refresh();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnItemPickerReturn(ItemProto selectItem)
    {
        // A null return changes nothing, and neither does an id already in the list.
        if (selectItem != null)
        {
            int selectItemId = selectItem.ID;
            if (!itemIds.Contains(selectItemId))
            {
                AstroData thisAstro = gameData.galaxy.GetAstroData(thisAstroId);
                AstroData otherAstro = gameData.galaxy.GetAstroData(otherAstroId);
                // With six ids present, the first one (the smallest after Refresh's sort) is
                // dropped to make room. Its settings are written on both ends, the new id is
                // appended and index 0 is removed, so the count stays six. Example: [0, 0, 0, 0,
                // 3, 5] plus 7 becomes [0, 0, 0, 3, 5, 7].
                if (GetItemCount() == 6)
                {
                    if (thisAstro.type == EAstroType.Planet && thisAstro.uPosition.magnitude < 99999999.0 && thisAstro.planet != null && thisAstro.planet.id == thisAstroId)
                    {
                        gameData.localPlanet.factory.SetPilerConfig(thisAstro.planet.factory.planetId, EStorageType.Trash, LogisticKind.Supply, itemIds[0], 100, 0, false, false);
                    }
                    if (otherAstro.type == EAstroType.Planet && otherAstro.uPosition.magnitude < 99999999.0 && otherAstro.planet != null && otherAstro.planet.id == otherAstroId)
                    {
                        gameData.localPlanet.factory.SetPilerConfig(otherAstro.planet.factory.planetId, EStorageType.Trash, LogisticKind.Demand, itemIds[0], 100, 0, false, false);
                    }
                    AddItem(selectItemId);
                    itemIds.RemoveAt(0);
                    Destroy(itemBtns[itemBtns.Count - 1].gameObject);
                    itemBtns.RemoveAt(itemBtns.Count - 1);
                }
                else
                {
                    AddItem(selectItemId);
                }
                // Both branches end by writing Supply for this end and Demand for the other end
                // for the new id, under the same planet checks.
                if (thisAstro.type == EAstroType.Planet && thisAstro.uPosition.magnitude < 99999999.0 && thisAstro.planet != null && thisAstro.planet.id == thisAstroId)
                {
                    gameData.localPlanet.factory.SetPilerConfig(thisAstro.planet.factory.planetId, EStorageType.Trash, LogisticKind.Supply, selectItemId, 100, 0, false, false);
                }
                if (otherAstro.type == EAstroType.Planet && otherAstro.uPosition.magnitude < 99999999.0 && otherAstro.planet != null && otherAstro.planet.id == otherAstroId)
                {
                    gameData.localPlanet.factory.SetPilerConfig(otherAstro.planet.factory.planetId, EStorageType.Trash, LogisticKind.Demand, selectItemId, 100, 0, false, false);
                }
                Refresh();
            }
        }
    }

    // The three simple slots show the route's first three items (an empty slot: the add sprite).
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshSimpleItems()
    {
        Image[] icons = { simpleItemIcon0, simpleItemIcon1, simpleItemIcon2 };
        for (int i = 0; i < icons.Length; i++)
        {
            icons[i].sprite = (i < itemIds.Count && itemIds[i] > 0) ? LDB.items.Select(itemIds[i])?.iconSprite : addItemSprite;
        }
    }
}
