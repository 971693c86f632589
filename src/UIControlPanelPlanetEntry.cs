/*
 * Draws and drives one planet row in the control panel. UpdateBanner picks a cursor icon from the
 * planet's state and feeds it, with a hex texture, into the banner material. RefreshExpanded swaps
 * the expand and collapse icons and the banner inset, and the two button handlers warp toward the
 * planet or toggle whether it is expanded. Expanded state lives in the expandedPlanets set on
 * trans, which every entry shares, so isExpanded reads it each time and a toggle notifies trans.
 * Refresh combines the banner, button enabling and expansion, while OnSetTarget only reapplies
 * expansion; both need planet set.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIControlPanelPlanetEntry : UIControlPanelObjectEntry
{
    /// <summary>
    /// Target planet. isTargetDataValid is true only while it is non-null, and the banner,
    /// expansion and locality members read it directly.
    /// </summary>
    public PlanetData planet;

    [Header("Banner")]
    [SerializeField]
    public Image planetImage;

    [SerializeField]
    public Text planetTypeText;

    [SerializeField]
    public Text distanceText;

    [SerializeField]
    public Text planetNameText;

    [SerializeField]
    public UIButton navigationButton;

    [SerializeField]
    public UIButton collapseButton;

    [SerializeField]
    public Image expandImage;

    [SerializeField]
    public Image collapseImage;

    [SerializeField]
    public RectTransform bannerRectTransform;

    /// <summary>
    /// Width passed to SetKeepWidthText when RefreshExpanded writes the planet name.
    /// </summary>
    public float planetNameTextWidthLimit = 170f;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {
        // Both handlers receive the button's int argument and ignore it.
        navigationButton.onClick += OnNavigationButtonClick;
        collapseButton.onClick += OnClickCollapseButton;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
    {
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
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh()
    {
        UpdateBanner();
        // Both buttons are enabled only when the planet orbits the star the player is at, matching
        // the isLocal check in OnNavigationButtonClick.
        var isLocalPlanet = isLocal;
        navigationButton.button.interactable = isLocal;
        collapseButton.button.interactable = isLocalPlanet;
        RefreshExpanded(isExpanded);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateBanner()
    {
        var hexSph10Tex = this.trans.hexSph10Tex;
        // Without the hex texture the material is left untouched, so the previous banner stays.
        if (hexSph10Tex == null) return;

        // Later checks overwrite earlier ones, so precedence runs from lowest to highest: red by
        // default, orange for a non-gas planet with mining reform data, purple for gas, sky for
        // another star system, green for the current planet, and deep purple above 200 pool slots.
        // Example: a gas planet in another system with 250 slots ends as deep purple.
        var cursor = ProtoID.I2700SpecialPlanetCursorRed;
        var miningReform = planet != null
        && planet.factory != null
        && planet.factory.veinSpotsSketch != null
        && planet.factory.veinSpotsSketch.miningReformData != null
        && planet.factory.veinSpotsSketch.miningReformData.ContainsKey(planet.id);

        if (planet.type != EPlanetType.Gas && miningReform)
            cursor = ProtoID.I2701SpecialPlanetCursorOrange;

        if (planet.type == EPlanetType.Gas)
            cursor = ProtoID.I2702SpecialPlanetCursorPurple;

        if (GameMain.localStar != planet.star)
            cursor = ProtoID.I2703SpecialPlanetCursorSky;

        if (GameMain.localPlanet == planet)
            cursor = ProtoID.I2704SpecialPlanetCursorGreen;

        // Uses the entity pool length, meaning allocated slots, not live entities. A missing
        // factory gives 0, which never reaches this colour.
        var entityCount = planet?.factory?.entityPool?.Length ?? 0;
        if (entityCount > 200)
            cursor = ProtoID.I2705SpecialPlanetCursorDeepPurple;

        planetImage.material.SetTexture("_HexTex", hexSph10Tex);
        planetImage.material.SetTexture("_OmegaTex", GameMain.galaxy.starmap.iconSet.icons[cursor]);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshExpanded(bool expand)
    {
        expandImage.enabled = !expand;
        collapseImage.enabled = expand;
        // When expanded, the banner's bottom edge rises by 30 units, leaving room below it.
        bannerRectTransform.offsetMin = new Vector2(0.0f, expand ? 30f : 0.0f);
        planetNameText.SetKeepWidthText(planetNameTextWidthLimit, planet.displayName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnSetTarget()
    {
        RefreshExpanded(isExpanded);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnUnsetTarget()
    {
        Clear();
    }

    public override bool isTargetDataValid
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return planet != null;
        }
    }

    public bool isExpanded
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.trans.expandedPlanets.Contains(planet.id);
        }
    }

    public bool isLocal
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return GameMain.localStar == planet.star;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnNavigationButtonClick(int obj)
    {
        if (!isTargetDataValid) return;

        // Only planets of the current star system can be warp targets; other planets ignore the
        // click.
        if (isLocal) 
        {
            UIStarmap starmap = this.trans.starmap;
            UIStarmap.CommandState commandState = starmap.commandState;
            VectorLF3 position = planet.uPosition;
            switch (commandState)
            {
                case UIStarmap.CommandState.Idle:
                    {
                        // _rtsControl is checked first, so if both flags are set the command is
                        // placed with addOrdinal false.
                        if (VFInput._rtsControl)
                        {
                            starmap.PlaceWarpCommand(position, addOrdinal: false);
                        }
                        else if (VFInput._rtsAddControl)
                        {
                            starmap.PlaceWarpCommand(position, addOrdinal: true);
                        }

                        // Warp mode turns on even when no modifier placed a command.
                        starmap.SetWarp(warping: true);
                        break;
                    }
                // While already warping, the click only places commands; any other command state
                // does nothing.
                case UIStarmap.CommandState.Warping:
                    {
                        if (VFInput._rtsControl)
                        {
                            starmap.PlaceWarpCommand(position, addOrdinal: false);
                        }
                        else if (VFInput._rtsAddControl)
                        {
                            starmap.PlaceWarpCommand(position, addOrdinal: true);
                        }

                        break;
                    }
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickCollapseButton(int obj)
    {
        if (!isTargetDataValid) return;

        // Toggles the planet id in the set shared through trans. RefreshExpanded then reads the
        // new state back, and trans is told which planet changed.
        if (this.trans.expandedPlanets.Contains(planet.id))
        {
            this.trans.expandedPlanets.Remove(planet.id);
        }
        else
        {
            this.trans.expandedPlanets.Add(planet.id);
        }

        RefreshExpanded(isExpanded);
        trans.OnExpandedPlanetsChanged(planet.id);
    }
}
