/*
 * Drives the planet detail window: a name field, orbit and rotation readouts, a display filter
 * combo that changes surface rendering, a pool of resource rows, and three tabs that show the base
 * info group, the route panel or the description group. _OnInit wires the tab buttons and fills
 * the route panel's shared references from GameMain.data. Each frame, _OnUpdate redraws the orbit
 * readouts and, on the route tab, mirrors add-route mode and refreshes the route entries. Orbit
 * values are written only while _scanned is true, and closing or destroying the window
 * unsubscribes from scan completion.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public partial class UIPlanetDetail : ManualBehaviour
{
    public UIGame uiGame;
    [SerializeField]
    public UIAstroLogisticRoutePanel uiRoutePanel;
    [SerializeField]
    public RectTransform rectTrans;
    [SerializeField]
    public RectTransform briefRect;
    [SerializeField]
    public RectTransform briefContentRect;
    [SerializeField]
    public RectTransform planetBackContentRect;
    [SerializeField]
    public UIGenericMenuButton menuButton;
    [SerializeField]
    public UIResAmountEntry entryPrafab;
    [SerializeField]
    public InputField nameInput;
    [SerializeField]
    public Text typeText;
    [SerializeField]
    public UIComboBox displayCombo;
    [SerializeField]
    public Image displayComboColorCard;
    [SerializeField]
    public RectTransform paramGroup;
    [SerializeField]
    public Text orbitRadiusValueText;
    [SerializeField]
    public Text orbitRadiusValueTextEx;
    [SerializeField]
    public Text orbitPeriodValueText;
    [SerializeField]
    public Text rotationPeriodValueText;
    [SerializeField]
    public Text inclinationValueText;
    [SerializeField]
    public Text longiAscValueText;
    [SerializeField]
    public Text obliquityValueText;
    [SerializeField]
    public Sprite sprite6;
    [SerializeField]
    public Sprite sprite8;
    [SerializeField]
    public Sprite sprite9;
    [SerializeField]
    public Sprite unknownResIcon;
    [SerializeField]
    public GameObject trslBg;
    [SerializeField]
    public GameObject imgBg;
    [SerializeField]
    public GameObject scrollBar;
    [SerializeField]
    public GameObject baseInfoGroupGo;
    [SerializeField]
    public GameObject planetDescGroupGo;
    [SerializeField]
    public UIButton baseInfoBtn;
    [SerializeField]
    public UIButton routeBtn;
    [SerializeField]
    public UIButton planetDescBtn;
    [SerializeField]
    public RectTransform details;
    [SerializeField]
    public Text planetBrief;

    /// <summary>
    /// Selected tab: 0 is base info, 1 is routes and 2 is description. After init it is -1, which
    /// matches no tab.
    /// </summary>
    public int tabIndex;
    /// <summary>
    /// Inactive resource rows kept for reuse; GetEntry takes rows from the end of this list.
    /// </summary>
    [NonSerialized]
    public List<UIResAmountEntry> pool;
    [NonSerialized]
    public List<UIResAmountEntry> entries;
    public UIResAmountEntry tipEntry;
    public UIResAmountEntry speedTipEntry;
    /// <summary>
    /// Fifteen slots each, allocated once in _OnCreate.
    /// </summary>
    public long[] veinAmounts;
    public int[] veinCounts;
    public HashSet<int> tmp_ids;
    public Color displayComboNormalColor;
    public Color displayComboFilterColor;

    public static UIPlanetDetail instance;

    public PlanetData _planet;
    /// <summary>
    /// Gate for RefreshDynamicProperties, cleared on close and on destroy.
    /// </summary>
    public bool _scanned;

    public int defaultWidth
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Uses the width of the first pooled row when one exists, else 260. Rows handed out by
            // GetEntry leave the pool, so this value can fall back to 260.
            if (pool != null && pool.Count >= 1)
            {
                return (int)pool[0].rectTrans.sizeDelta.x;
            }
            return 260;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetResCount(int count)
    {
    }

    public PlanetData planet
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _planet;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            if (_planet != value)
            {
                GameMain.data.OnPlanetScanComplete -= OnPlanetScanComplete;
                _scanned = false;
                _planet = value;
                OnPlanetDataSet();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPlanetDataSet()
    {
        if (planet == null)
        {
            return;
        }
        nameInput.text = planet.displayName;
        typeText.text = planet.type.ToString().Translate();
        // The scan models the planet's surface and veins; here it runs at once, so the scan is
        // complete when it returns.
        GameMain.data.OnPlanetScanComplete += OnPlanetScanComplete;
        PlanetModelingManager.ModelingPlanetData(planet);
        GameMain.data.OnPlanetScanComplete(planet);
    }

    // The scanned planet shows its veins and its orbit; a planet with no surface (a gas giant) has
    // no raw data to read them from.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPlanetScanComplete(PlanetData scannedPlanet)
    {
        if (scannedPlanet != planet)
        {
            return;
        }
        GameMain.data.OnPlanetScanComplete -= OnPlanetScanComplete;
        _scanned = planet.data != null;
        UpdateObserveGroup();
        RefreshDynamicProperties();
    }

    // One row for each vein kind of the planet: the kind, and the amount left in its veins.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateObserveGroup()
    {
        foreach (UIResAmountEntry entry in entries)
        {
            entry.gameObject.SetActive(value: false);
            pool.Add(entry);
        }
        entries.Clear();
        Array.Clear(veinAmounts, 0, veinAmounts.Length);
        Array.Clear(veinCounts, 0, veinCounts.Length);
        PlanetRaw raw = planet.data;
        if (raw == null)
        {
            return;
        }
        for (int i = 1; i < raw.veinCursor; i++)
        {
            if (raw.veinPool[i].id != 0)
            {
                veinAmounts[(int)raw.veinPool[i].type] += raw.veinPool[i].amount;
                veinCounts[(int)raw.veinPool[i].type]++;
            }
        }
        for (int type = 1; type < veinCounts.Length; type++)
        {
            if (veinCounts[type] > 0)
            {
                VeinProto veinProto = LDB.veins.Select(type);
                UIResAmountEntry entry = GetEntry();
                entry.SetInfo(entries.Count, VeinData.GetEnumString((EVeinType)type).Translate(), veinProto?.iconSprite, "", false, false, "");
                entry.refId = type;
                entry.valueString = veinAmounts[type].ToString();
                entries.Add(entry);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshDynamicProperties()
    {
        // Nothing is written unless a planet is set and _scanned is true; otherwise the labels
        // keep their previous text.
        if (!(planet == null) && _scanned)
        {
            PlanetRaw raw = planet.data;
            // The short label rounds to three decimals (1.23456 shows as 1.235 AU), while the Ex
            // label shows the full default ToString.
            orbitRadiusValueText.text = (planet.orbitRadius).ToString("0.###") + " AU";
            orbitRadiusValueTextEx.text = planet.orbitRadius.ToString() + " AU";
            // Periods are divided by 86400 before formatting, followed by the translated unit
            // label; for example, 129600 shows 1.5.
            orbitPeriodValueText.text = (planet.orbitalPeriod / 86400.0).ToString("0.###") + " " + "天".Translate();
            rotationPeriodValueText.text = (planet.rotationPeriod / 86400.0).ToString("0.###") + " " + "天".Translate();
            inclinationValueText.text = planet.orbitInclination.ToString("0.###") + "°";
            // Obliquity and orbitLONN come from planet.data, while inclination comes from the
            // planet itself.
            obliquityValueText.text = raw.obliquity.ToString("0.###") + "°";
            longiAscValueText.text = raw.orbitLONN.ToString("0.###") + "°";
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public UIResAmountEntry GetEntry()
    {
        UIResAmountEntry entry;
        // Reuses the most recently pooled row and reactivates it; a new row is created under
        // details only when the pool is empty.
        if (pool.Count > 0)
        {
            entry = pool[pool.Count - 1];
            pool.RemoveAt(pool.Count - 1);
            entry.gameObject.SetActive(value: true);
            return entry;
        }
        entry = Instantiate(entryPrafab, details);
        return entry;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {
        instance = this;

        pool = new List<UIResAmountEntry>();
        entries = new List<UIResAmountEntry>();
        tipEntry = null;
        speedTipEntry = null;
        veinAmounts = new long[15];
        veinCounts = new int[15];
        tmp_ids = new HashSet<int>();
        // Colour card tints for the display combo: the first when no filter is active, the second
        // when one is.
        displayComboNormalColor = new Color(0.572549f, 0.5019608f, 59f / 85f);
        displayComboFilterColor = new Color(0.13725491f, 0.356862754f, 0.6627451f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {
        // Unsubscribing and clearing _scanned first means the RefreshDynamicProperties call that
        // follows writes nothing.
        GameMain.data.OnPlanetScanComplete -= OnPlanetScanComplete;
        _scanned = false;
        RefreshDynamicProperties();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
    {
        // Any characters are allowed, but the field starts disabled.
        nameInput.characterValidation = InputField.CharacterValidation.None;
        nameInput.enabled = false;
        displayCombo.onItemIndexChanged.AddListener(OnDisplayFilterChange);
        // Sets the route panel's references and resets its ids and mode here, so its entries find
        // gameData and galacticTransport when they initialise.
        uiRoutePanel.gameData = GameMain.data;
        uiRoutePanel.galacticTransport = GameMain.data.galacticTransport;
        uiRoutePanel.astroData = GameMain.data.galaxy.astrosFactory;
        uiRoutePanel.astroId = 0;
        uiRoutePanel.addRouteMode = false;
        uiRoutePanel.selectAstroId = 0;
        // -1 matches no tab case, so opening the window changes no group until a tab is chosen.
        tabIndex = -1;
        // All three buttons share one handler, and each button's data value picks the tab.
        baseInfoBtn.OnL += OnTabButtonClick;
        routeBtn.OnL += OnTabButtonClick;
        planetDescBtn.OnL += OnTabButtonClick;
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
    {
        // Replays the stored tab through the shared instance. Because OnTabButtonClick toggles,
        // the groups are hidden first so the stored tab's group ends up showing.
        if (UIPlanetDetail.instance.tabIndex >= 0 && UIPlanetDetail.instance.tabIndex <= 2)
        {
            UIPlanetDetail.instance.baseInfoGroupGo.SetActive(value: false);
            UIPlanetDetail.instance.planetDescGroupGo.SetActive(value: false);
            UIPlanetDetail.instance.uiRoutePanel.gameObject.SetActive(value: false);
        }
        UIPlanetDetail.instance.OnTabButtonClick(UIPlanetDetail.instance.tabIndex);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnTechUnlocked(int arg1, int arg2, bool arg3)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
        GameMain.data.OnPlanetScanComplete -= OnPlanetScanComplete;
        _scanned = false;
        RefreshDynamicProperties();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
        // Runs every frame. On tab 1 the route button highlight follows addRouteMode, and every
        // route entry redraws its icons.
        RefreshDynamicProperties();
        switch (UIPlanetDetail.instance.tabIndex)
        {
            case 0:
                routeBtn.highlighted = false;
                break;
            case 1:
                routeBtn.highlighted = uiRoutePanel.addRouteMode;
                uiRoutePanel.Refresh();
                break;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshTabPanel()
    {
        // Only the highlights related to the tab change; group visibility is left to
        // OnTabButtonClick.
        switch (tabIndex)
        {
            case 0:
                planetDescBtn.highlighted = false;
                routeBtn.highlighted = false;
                break;
            case 1:
                routeBtn.highlighted = uiRoutePanel.addRouteMode;
                break;
            case 2:
                baseInfoBtn.highlighted = false;
                routeBtn.highlighted = false;
                break;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetToDefaultLayOut()
    {
        tabIndex = 0;
        baseInfoGroupGo.SetActive(value: true);
        planetDescGroupGo.SetActive(value: false);
        uiRoutePanel.gameObject.SetActive(value: false);
        RefreshPanelStyle(EViewMode.NONE);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnNameInputEndEdit(string str)
    {
        // An empty name is rejected by putting the planet's display name back into the field.
        if (string.IsNullOrEmpty(str))
        {
            str = planet.displayName;
            nameInput.text = str;
        }
        else
        {
            planet.overrideName = str;
            GameMain.data.preferences.astroNameOverride[planet.id] = str;
            UpdateObserveGroup();
            // planet.id / 100 - 1 is used as the star index, so 305 gives 2. A planet alone in its
            // system passes 0 instead of its id.
            if (planet.star.planetCount > 1)
            {
                GameMain.data.galaxy.DrawName(planet.id / 100 - 1, planet.id, str);
            }
            else
            {
                GameMain.data.galaxy.DrawName(planet.id / 100 - 1, 0, str);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDisplayFilterChange()
    {
        PlanetFactory factory = planet.factory;
        // For planets without a factory, only the colour card is reset and the combo index is not
        // applied.
        if (factory == null)
        {
            displayComboColorCard.color = displayComboNormalColor;
            return;
        }
        // The combo index is cast directly to the filter mode, so the combo's item order must
        // match EVectorLayerFilterMode.
        EVectorLayerFilterMode filter = (EVectorLayerFilterMode)displayCombo.itemIndex;
        factory.vegeSystem.SetClusterFilterMode(filter);
        // After the filter is set, Free, RefreshSurfaceRender and RefreshDynamicPropertyDisplay
        // run in that order on the factory's planet.
        factory.planet.Free();
        factory.planet.RefreshSurfaceRender();
        factory.planet.RefreshDynamicPropertyDisplay();
        if (filter == EVectorLayerFilterMode.NONE)
        {
            displayComboColorCard.color = displayComboNormalColor;
        }
        else
        {
            displayComboColorCard.color = displayComboFilterColor;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnTabButtonClick(int data)
    {
        tabIndex = data;
        switch (data)
        {
            case 0:
                // Each case toggles its own group and hides the other two, so a second click on
                // the same tab leaves all three hidden. tabIndex records the chosen tab.
                baseInfoGroupGo.SetActive(baseInfoGroupGo.activeSelf == false);
                planetDescGroupGo.SetActive(value: false);
                uiRoutePanel.gameObject.SetActive(value: false);
                break;
            case 1:
                baseInfoGroupGo.SetActive(value: false);
                planetDescGroupGo.SetActive(value: false);
                uiRoutePanel.gameObject.SetActive(uiRoutePanel.gameObject.activeSelf == false);
                break;
            case 2:
                baseInfoGroupGo.SetActive(value: false);
                planetDescGroupGo.SetActive(planetDescGroupGo.activeSelf == false);
                uiRoutePanel.gameObject.SetActive(value: false);
                break;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshPanelStyle(EViewMode viewMode)
    {

    }
}
