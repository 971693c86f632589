/*
 * Root of the UI. It holds the canvases, sub-UIs, splashes, windows and popups, and it sets the
 * static instance in _OnCreate and clears it in _OnDestroy; the static helpers rely on that
 * instance. Open and Close pairs switch between the main menu, game, milky way and mecha editor
 * views, and the game lifecycle callbacks call them in order. Each update runs the input logic and
 * the combat cutscene. In that input logic, escape closes one open panel chosen by a fixed
 * priority, or opens or closes the escape menu.
 */
using System;
using GALRIDOR;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Profiling;
using UnityEngine.Video;

public partial class UIRoot : ManualBehaviour
{
    public static UIRoot _instance;

    [Header("Canvases")]
    public Canvas overlayCanvas;


    public Canvas overlayCanvasTop;

    [Header("Sub UIs")]
    public UIMainMenu uiMainMenu;
    public UIGame uiGame;
    public UIMilkyWay uiMilkyWay;
    public UIMechaEditor uiMechaEditor;

    // The texture all item icons are packed in, read by the icon grids' materials.
    public Texture2D iconAtlas;

    [Header("Groups")]
    public RectTransform buttonTipTransform;
    public RectTransform buttonTopTipTransform;
    public RectTransform itemTipTransform;
    public RectTransform itemReferenceSpeedTipTransform;
    public RectTransform itemStorageCountTipTransform;
    public RectTransform genericMenuTransform;

    [Header("Splashes")]
    public UIGameLoadingSplash gameLoadingSplash;
    public Tweener exitProgramSplashTweener;
    public VFPreload launchSplash;
    public UICredits creditsScreen;
    public UIMilkyWayLoadingSplash milkyWayLoadingSplash;
    public UICombatCutscene combatCutscene;

    [Header("Windows")]
    public UIGoalSetting goalSetting;
    public UILoadGameWindow loadGameWindow;
    public UISaveGameWindow saveGameWindow;
    public UIOptionWindow optionWindow;
    public UIGalaxySelect galaxySelect;
    public UIUpdateLogPanel updateHistoryWindow;
    public UIDeepProfiler deepProfiler;

    // The pop-up texts, sound effects and warning tips of the UI.
    public UIPopText popText = new UIPopText();
    public UISoundPlayer soundPlayer = new UISoundPlayer();
    public UIWarningTip warningTip = new UIWarningTip();

    [Header("Debug")]
    public bool debugMouseInStorage;

    public static int tipLevel = 0;
    public static UIRoot instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// Read by OnGameEnd, which reopens the main menu and then resets this flag.
    /// </summary>
    [NonSerialized] public bool backToMainMenu;

    public override void _OnCreate()
    {
        _instance = this;
    }

    public override void _OnDestroy()
    {
        _instance = null;
    }

    public override void _OnOpen()
    {
        OpenMainMenuUI();
    }

    public override void _OnUpdate()
    {
        UpdateInput();
        combatCutscene.UpdateManual();
    }

    /// <summary>
    /// Runs only while the escape menu is inactive and no popup is open. Escape with the cursor
    /// outside the window rect then opens the escape menu, through ManualBehaviour.Try with the
    /// three types listed.
    /// </summary>
    public override void _OnLateUpdate()
    {
        if (!uiGame.escMenu.active && popupStack.Count == 0)
        {
            ManualBehaviour.Try((x) =>
            {
                if (Input.GetKeyDown(KeyCode.Escape) && !UIRoot.ScreenPointIntoRect(Input.mousePosition, x.uiGame.windowTrans as RectTransform, out var _))
                {
                    UIRoot.instance.uiGame.escMenu.Open();
                    return;
                }
            }, typeof(UITechTree), typeof(UIDialogueWindow), typeof(UISailIndicator));
        }
    }

    public void FixedUpdate()
    {

    }
    
    /// <summary>
    /// Stops the background music, closes the loading splash and opens the main menu together with
    /// the galaxy selection.
    /// </summary>
    public void OpenMainMenuUI()
    {
        ACManager.StopBGM();
        gameLoadingSplash.Close();
        uiMainMenu.Open();
        galaxySelect.Open();
    }

    public void CloseMainMenuUI()
    {
        uiMainMenu.Close();
        galaxySelect.Close();
    }

    /// <summary>
    /// The launch video's input is skipped first. The method returns before switching any view
    /// while the game is not running. The milky way loading splash is closed here only when video
    /// is enabled, and OpenMilkyWayUI closes it when video is disabled.
    /// </summary>
    public void OpenGameUI()
    {
        VFVideo vfVideo = launchSplash.gameObject.GetComponent<VFVideo>();
        if (vfVideo != null)
        {
            vfVideo.SkipInput();
        }

        if (!GameMain.isRunning)
        {
            return;
        }
        uiGame.Open();
        uiMilkyWay.Close();
        uiMechaEditor.Close();
        if (GameMain.history.videoEnabled)
        {
            milkyWayLoadingSplash.Close();
        }
    }

    /// <summary>
    /// This and the other guarded Close methods do nothing while the root itself is inactive.
    /// </summary>
    public void CloseGameUI()
    {
        if (active)
        {
            uiGame.Close();
        }
    }

    /// <summary>
    /// Opening the milky way closes the game UI.
    /// </summary>
    public void OpenMilkyWayUI()
    {
        uiMilkyWay.Open();
        uiGame.Close();
        if (!GameMain.history.videoEnabled)
        {
            milkyWayLoadingSplash.Close();
        }
    }

    public void CloseMilkyWayUI()
    {
        if (active)
        {
            uiMilkyWay.Close();
        }
    }

    /// <summary>
    /// Closes the game UI and the milky way loading splash whatever the video setting.
    /// </summary>
    public void OpenMechaEditor()
    {
        uiMechaEditor.Open();
        uiGame.Close();
        milkyWayLoadingSplash.Close();
    }

    public void CloseMechaEditor()
    {
        if (active)
        {
            uiMechaEditor.Close();
        }
    }

    public void OpenLoadingUI()
    {
        gameLoadingSplash.Open();
    }

    public void CloseLoadingUI()
    {
        if (active)
        {
            gameLoadingSplash.Close();
        }
    }

    public void OpenMilkyWayLoadingUI()
    {
        milkyWayLoadingSplash.Open();
    }

    public void CloseMilkyWayLoadingUI()
    {
        if (active)
        {
            milkyWayLoadingSplash.Close();
        }
    }

    public void StartCombatCutscene(GameDesc gameDesc)
    {
        combatCutscene.Open(gameDesc);
    }

    public void ExitProgramSplash()
    {
        exitProgramSplashTweener.Play();
    }

    public void OpenLoadGameWindow()
    {
        loadGameWindow.Open();
    }

    public void OpenSaveGameWindow()
    {
        saveGameWindow.Open();
    }

    public void OpenOptionWindow()
    {
        AccountData.me.deepProfiler.Tick(2, 0);
        optionWindow.Open();
    }

    public void OpenCreditsScreen()
    {
        creditsScreen.Open();
    }

    public void OnGameLoadStart()
    {
        OpenLoadingUI();
    }

    /// <summary>
    /// Returns to the main menu and galaxy selection and closes the loading splash.
    /// </summary>
    public void OnGameLoadFailed()
    {
        uiMainMenu.Open();
        galaxySelect.Open();
        CloseLoadingUI();
    }

    public void OnGameMainObjectCreated()
    {
        OpenGameUI();

    }

    /// <summary>
    /// The loading splash closes before the game UI opens.
    /// </summary>
    public void OnGameBegin()
    {
        CloseLoadingUI();
        OpenGameUI();
    }

    /// <summary>
    /// The milky way view opens first and closes the game UI, and the loading splash opens over it.
    /// </summary>
    public void OnStartMilkyWayLoading()
    {
        OpenMilkyWayUI();
        OpenMilkyWayLoadingUI();
    }

    public void OnEndMilkyWayLoading()
    {
        milkyWayLoadingSplash.Close();
    }

    public void OnStartMilkyWay()
    {
        
    }

    /// <summary>
    /// Reopens the game UI when the milky way closes and closes its loading splash.
    /// </summary>
    public void OnCloseMilkyWay()
    {
        OpenGameUI();
        CloseMilkyWayLoadingUI();
    }

    /// <summary>
    /// Closes the game UI, the milky way splash and the exit splash. The main menu reopens only
    /// when backToMainMenu is set, and the flag is reset so a later end does not reopen it.
    /// </summary>
    public void OnGameEnd()
    {
        CloseGameUI();
        CloseMilkyWayLoadingUI();
        exitProgramSplash.Close();

        if (backToMainMenu)
        {
            OpenMainMenuUI();
            backToMainMenu = false;
        }
    }

    public void UpdateInput()
    {
        EscapeInputLogic();

        // F11 toggles debugMouseInStorage each time it is pressed.
        if (Input.GetKeyDown(KeyCode.F11))
        {
            debugMouseInStorage = !debugMouseInStorage;
        }

        if(VFInput.uiArchive_15.onDown)
        {
            deepProfiler.Open();
        }
    }

    /// <summary>
    /// Each escape press records its frame. Nothing more happens while gameLoadingSplash.states[0]
    /// is false or a popup is open. With the escape menu closed, the first active panel in the
    /// chain is closed, from the tutorial tip down to the mecha editor. Then, unless a Dyson editor
    /// or DF panel is active, one game window closes, or the escape menu opens when none is active.
    /// With the escape menu open, the press closes it.
    /// </summary>
    public void EscapeInputLogic()
    {
        if (VFInput.escape)
        {
            margedEscapeKeyDownFrame = Time.frameCount;

            if (!gameLoadingSplash.states[0] || popupStack.Count > 0)
            {

            }
            else if (uiGame.escMenu.state == EscMenuState.Closed)
            {
                if (uiGame.tutorialTip.active)
                {
                    uiGame.tutorialTip.Close();
                }
                else if (uiGame.techTree.active)
                {
                    uiGame.techTree.Close();
                }
                else if (uiGame.starDetail.active)
                {
                    uiGame.starDetail.Close();
                }
                else if (uiGame.planetDetail.active)
                {
                    uiGame.planetDetail.Close();
                }
                else if (uiGame.productInfo.active)
                {
                    uiGame.productInfo.Close();
                }
                else if (uiGame.battleBase.active)
                {
                    uiGame.battleBase.Close();
                }
                else if (uiGame.tutorialWindow.active)
                {
                    uiGame.tutorialWindow.Close();
                }
                else if (uiGame.starmap.active)
                {
                    // For the starmap, milky way and mecha editor, VFInput.BreakInput is called on
                    // escape before they close.
                    VFInput.BreakInput(VFInput.escape);
                    uiGame.starmap.Close();
                    uiMilkyWay.Close();
                }
                else if (uiMilkyWay.active)
                {
                    VFInput.BreakInput(VFInput.escape);
                    uiMilkyWay.Close();
                }
                else if (uiMechaEditor.active)
                {
                    VFInput.BreakInput(VFInput.escape);
                    uiMechaEditor.Close();
                    // Leaving the mecha editor reopens the game UI, which that editor closed when
                    // it opened.
                    OpenGameUI();
                }
                else if (!uiGame.dysonEditor.active && !uiGame.dFModePanel.active && !uiGame.dFHiveStatPanel.active && !uiGame.dFGlobalStatPanel.active && !uiGame.dFRelayStatPanel.active)
                {
                    if (!uiGame.windowTrans.AnyActive())
                    {
                        uiGame.escMenu.Open();
                    }
                    else
                    {
                        UIStationWindow uiStationWindow = uiGame.windowTrans.GetComponentInChildren<UIStationWindow>();
                        UIBeltWindow uiBeltWindow = uiGame.windowTrans.GetComponentInChildren<UIBeltWindow>();
                        UIPowerGeneratorWindow uiPowerGeneratorWindow = uiGame.windowTrans.GetComponentInChildren<UIPowerGeneratorWindow>();
                        UIBlueprintBrowser uiBlueprintBrowser = uiGame.windowTrans.GetComponentInChildren<UIBlueprintBrowser>();
                        UIRuinFilterPanel runFilter = uiGame.windowTrans.GetComponentInChildren<UIRuinFilterPanel>();
                        // These window types are checked first, in the order belt, station, power
                        // generator, blueprint browser, ruin filter; only the first one found
                        // closes.
                        if (uiBeltWindow != null)
                        {
                            uiBeltWindow._Close();
                        }
                        else if (uiStationWindow != null)
                        {
                            uiStationWindow._Close();
                        }
                        else if(uiPowerGeneratorWindow != null)
                        {
                            uiPowerGeneratorWindow._Close();
                        }
                        else if (uiBlueprintBrowser != null)
                        {
                            uiBlueprintBrowser._Close();
                        }
                        else if (runFilter != null)
                        {
                            runFilter._Close();
                        }
                        else
                        {
                            // Otherwise the first active, unpinned UIWindow among the window
                            // root's children closes, and break limits one press to one window.
                            foreach (RectTransform rectTransform in uiGame.windowTrans)
                            {
                                UIWindow uiWindow = rectTransform.GetComponent<UIWindow>();
                                if (uiWindow != null && uiWindow.isPinned == false && uiWindow.active)
                                {
                                    uiWindow._Close();
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else if (uiGame.escMenu.state == EscMenuState.Opened)
            {
                uiGame.escMenu.Close();
            }
        }
    }

    /// <summary>
    /// Closes every view and splash and hides the HUD root, which leaves only the exit splash.
    /// </summary>
    public void ExitProgramSplashTweenIn()
    {
        gameLoadingSplash.Close();
        uiGame.escMenu.Close();
        launchSplash.Close();
        creditsScreen.Close();
        uiMainMenu.Close();
        uiMilkyWay.Close();
        uiMechaEditor.Close();
        milkyWayLoadingSplash.Close();
        combatCutscene.Close();
        uiGame.saveGameWindow.Close();
        galaxySelect.Close();
        uiGame.hudRoot.gameObject.SetActive(false);
    }

    /// <summary>
    /// Quits the application.
    /// </summary>
    public void ExitProgramSplashTweenInEnd()
    {
        Application.Quit();
    }

    // The render texture of the planet atmosphere blur, with the renderer that draws the blur into it
    // and the blur's material.
    public static RenderTexture CreatePlanetAtmoBlurRenderTexture(out Renderer blurRenderer, out Material blurMat)
    {
        // Sized to the screen at call time, with no depth buffer. The caller gets the texture, the
        // material and the new GameObject's renderer.
        RenderTexture rtex = new RenderTexture(Screen.width, Screen.height, 0);
        blurMat = new Material(Shader.Find("VF Shaders/Forward/Planet Atmosphere Blur"));
        blurMat.mainTexture = rtex;
        blurRenderer = new GameObject("Planet Atmo Blur").AddComponent<MeshRenderer>();
        blurRenderer.sharedMaterial = blurMat;
        return rtex;
    }

    public static void ClearFatalError()
    {
        if (instance != null && instance.uiGame != null)
        {
            instance.uiGame.ClearFatalError();
        }
    }

    /// <summary>
    /// As a side effect, sets the game raycaster's event camera to the camera of the rect's canvas.
    /// It then returns Unity's result, which reports whether the screen point reached the rect's
    /// plane, and gives the local point.
    /// </summary>
    public static bool ScreenPointIntoRect(Vector3 screenPoint, RectTransform rect, out Vector2 rectPoint)
    {
        instance.uiGame.raycaster.eventCamera = rect.GetComponentInParent<Canvas>().worldCamera;
        return RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, screenPoint, instance.uiGame.raycaster.eventCamera, out rectPoint);
    }

    /// <summary>
    /// Also sets the raycaster's event camera, here to the camera of the HUD root's canvas, before
    /// projecting the world position.
    /// </summary>
    public static Vector2 WorldToScreenPoint(Vector3 worldPos)
    {
        RectTransform rect = instance.uiGame.hudRoot;
        instance.uiGame.raycaster.eventCamera = rect.GetComponentInParent<Canvas>().worldCamera;
        Vector2 point = RectTransformUtility.WorldToScreenPoint(instance.uiGame.raycaster.eventCamera, worldPos);
        return point;
    }

    /// <summary>
    /// Same as WorldToScreenPoint, but uses the canvas of the top HUD root.
    /// </summary>
    public static Vector2 WorldToScreenPointTop(Vector3 worldPos)
    {
        RectTransform rect = instance.uiGame.hudRootTop;
        instance.uiGame.raycaster.eventCamera = rect.GetComponentInParent<Canvas>().worldCamera;
        Vector2 point = RectTransformUtility.WorldToScreenPoint(instance.uiGame.raycaster.eventCamera, worldPos);
        return point;
    }
    [Header("Popups")]
    public UIGridSplit gridSplit;
    public UIGamePanel exitProgramSplash;
    public GameObject loadingSplash;
    public UIFastMenu uiFastMenu;
    public UIOpenMainMenu openMainMenu;
    public UIGuideWindow guideWindow;

    // The popups open over the UI, the last opened on top; while any is open, escape is theirs.
    [NonSerialized] public System.Collections.Generic.List<ManualBehaviour> popupStack = new System.Collections.Generic.List<ManualBehaviour>();

    // The frame of the last escape key press.
    [NonSerialized] public int margedEscapeKeyDownFrame;

    // The depth of the cursor in the view.
    [NonSerialized] public float cursorZ;

    // The UI's time in frames: the UI frame of the root's last update.
    public long timei
    {
        get
        {
            return frameCount;
        }
    }

    [NonSerialized] public ManualCoroutineRunner manualCoroutineRunner = new ManualCoroutineRunner();

    private static readonly System.Collections.Generic.List<UnityEngine.EventSystems.EventSystem> s_EventSystems = new System.Collections.Generic.List<UnityEngine.EventSystems.EventSystem>();

    // The event systems that take the UI's input.
    public static System.Collections.Generic.List<UnityEngine.EventSystems.EventSystem> EventSystemList
    {
        // Returns one shared static list that is cleared on every call, so a caller must not keep
        // it across calls. It holds the current event system, or nothing when there is none.
        get
        {
            s_EventSystems.Clear();
            if (UnityEngine.EventSystems.EventSystem.current != null)
            {
                s_EventSystems.Add(UnityEngine.EventSystems.EventSystem.current);
            }
            return s_EventSystems;
        }
    }

    public UIMainMenu mainMenu
    {
        get
        {
            return uiMainMenu;
        }
    }

    public void OpenMainMenuWindow()
    {
        uiMainMenu.Open();
    }

    // Closes the split, cancelled or confirmed (by key or by the mouse).
    public void CloseGridSplit(bool cancel, bool byMouse)
    {
        // The split is taken off the popup stack before it closes, so escape stops going to it.
        popupStack.Remove(gridSplit);
        gridSplit.Close();
    }

    // A colour as the palette keeps it (bytes) and as the engine draws it.
    public static Color ColorCompToUnity(Color32 c, object space = null)
    {
        // Color32 and Color convert implicitly, from bytes 0 to 255 to floats 0 to 1 and back.
        return c;
    }

    public static Color32 ColorUnityToComp(Color c)
    {
        return c;
    }

    // A duration of game ticks (60 a second) as d:hh:mm:ss; a negative one (never) as "∞".
    public static string TicksToDurationString(long ticks)
    {
        if (ticks < 0)
        {
            return "∞";
        }
        // Ticks are divided by 60 to get seconds; for example, 7200 ticks pass 120 seconds to the
        // parser.
        return TimeParser.SecondsToTimeSpanStr(ticks / 60f);
    }

    public static string FormatDouble(double value)
    {
        // At most two decimals, with trailing zeros dropped: 2.50 gives "2.5" and 3.0 gives "3",
        // using the current culture's separator.
        return value.ToString("0.##");
    }

    // A power in watts with its SI prefix (k, M, G, T, P) and no unit.
    public static string FormatPowerNoUnit(double watts)
    {
        string[] prefixes = { "", " k", " M", " G", " T", " P" };
        int i = 0;
        double v = watts;
        // Divides by 1000 until the magnitude falls below 1000 or the last prefix is reached. For
        // example, 1,234,567 W goes through two divisions to give "1.23 M". Values below 1000 are
        // shown with no decimals, such as "999", and anything larger than about 1000 P stays in P.
        // Negative values are scaled by their magnitude.
        while (Math.Abs(v) >= 1000.0 && i < prefixes.Length - 1)
        {
            v /= 1000.0;
            i++;
        }
        return v.ToString(i == 0 ? "0" : "0.00") + prefixes[i];
    }

	// The streaming requests in flight (the bone inspector's mirror waits for none).
	public static int streamingRequests;

	// The locks held while code sets a field that the user edits (the marker window's note).
	public static int Locks;

	// The UI's shared sprites.
	public UIResAssets uiResAssets;

	// The sprites of a dispenser's couriers: moving items, loading them.
	public Sprite supplyMoveSprite;

	public Sprite supplyLoadSprite;

	// The toggle takes clicks or not.
	public static void SetButtonInteractable(UIToggle toggle, bool interactable)
	{
		// Sets interactable on the toggle's inner UI toggle.
		toggle.toggle.interactable = interactable;
	}
}
