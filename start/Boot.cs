// The boot: what the first scene of the game holds, created on the engine stand-in before the first frame.
// The tests use the same boot.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Boot
{
	public static void Start(string[] args)
	{
		// A boot begins as a new process would: a game of an earlier boot ends while its objects are there,
		// and the language event and the event bus hold no listener of that boot's UI.
		GameMain.End();
		StandInHost.Reset();
		Localization.onLanguageChange = null;
		EventBus.fixedHandlers.Clear();
		StandInHost.SetDataFolder(Environment.GetEnvironmentVariable("GAME_DATA_FOLDER") ?? Path.Combine(Path.GetTempPath(), "game-data"));
		// The game's data folder holds what the build ships in its Data folder (the update-log files).
		Boot.CopyFolder(Path.Combine(AppContext.BaseDirectory, "Data"), Application.dataPath);
		// The options kept by the last run (Config/options.xml), read at the start.
		DSPGame.globalOption.LoadGlobal();
		// The platform managers of the boot scene.
		StandInHost.Boot("Standalone", typeof(StandaloneManager));
		StandInHost.Boot("STEAM", typeof(STEAMX));
		StandInHost.Boot("RAIL", typeof(RAILX));
		StandInHost.Boot("XGP", typeof(XGPX));
		// The shared config assets that game code reads through Configs.
		StandInHost.Boot("Configs", typeof(Configs));
		// The free-mode config asset's values (the mecha's core energy, its moves' speeds and costs, the player's first items) are shipped data.
		JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>("Configs/freeMode").text, Configs.freeMode);
		// The scene's audio: its settings and the pool of sound players (Create adds players when all are busy),
		// with the cool-down table of the sounds.
		StandInHost.Boot("AudioSetting", typeof(AudioSetting));
		VFAudio.pool = new System.Collections.Generic.List<VFAudio> { StandInHost.Boot("VFAudio", typeof(AudioSource), typeof(VFAudio)).GetComponent<VFAudio>() };
		VFAudio.coldTimes = new long[1024];
		// The scene's root of the game's runtime objects (the player, pooled sound players).
		StandInHost.Boot("GameScene", typeof(GameScene));
		// The deep profiler's sample stacks, and the scene's scripts that time each frame's Update and LateUpdate
		// (the first and the last of them).
		DeepProfiler.Init();
		StandInHost.Boot("DeepProfiler", typeof(DeepProfilerEarlyScript), typeof(DeepProfilerLateScript));
		// The UI: the event system and the UI runner with the UI root, whose open shows the main menu. The
		// scene's references go 13 objects deep (the profiler's mask blocks in the option window).
		StandInHost.FillDepth = 13;
		StandInHost.Boot("EventSystem", typeof(EventSystem));
		// The scene holds the game UI and its windows closed (their objects inactive) until they open; the
		// starmap's camera runs only while the starmap is open.
		GameObject runnerObject = new GameObject("UIRunner");
		runnerObject.SetActive(false);
		UIRunner runner = runnerObject.AddComponent<UIRunner>();
		StandInHost.FillSerializedReferences(runnerObject);
		foreach (ManualBehaviour behaviour in runnerObject.GetComponentsInChildren<ManualBehaviour>(true))
		{
			if (behaviour != runner.uiRoot)
			{
				behaviour.gameObject.SetActive(false);
			}
		}
		// The combat cutscene's director holds its scenes as its children, played in this order: the relay the hive
		// dispatches, the base it grows, the turrets that prepare and that engage; each lasts 2 seconds.
		CutsceneDirector director = runner.uiRoot.combatCutscene.director;
		Type[] sceneTypes = { typeof(CSE_DispatchRelay), typeof(CSE_BaseShowcase), typeof(CSE_TurretPrepare), typeof(CSE_TurretEngage) };
		director.scenes = new CutsceneExecutor[sceneTypes.Length];
		for (int i = 0; i < sceneTypes.Length; i++)
		{
			director.scenes[i] = (CutsceneExecutor)new GameObject(sceneTypes[i].Name).AddComponent(sceneTypes[i]);
			director.scenes[i].transform.SetParent(director.transform, false);
			director.scenes[i].sceneDuration = 2f;
		}
		StandInHost.FillSerializedReferences(director.gameObject);
		// The UI lies on an overlay canvas: screen points fall on its rects with no camera.
		runner.uiRoot.gameObject.AddComponent<Canvas>();
		// The game UI's windows lie in its window tray, each with the window frame whose close closes it: escape
		// closes the open one there.
		UIGame uiGame = runner.uiRoot.uiGame;
		foreach (ManualBehaviour window in new ManualBehaviour[] { uiGame.inventoryWindow, uiGame.mechaWindow, uiGame.statWindow, uiGame.dashboard, uiGame.controlPanelWindow, uiGame.storageWindow, uiGame.inserterWindow, uiGame.generatorWindow, uiGame.exchangerWindow, uiGame.accumulatorWindow, uiGame.turretWindow, uiGame.fieldGeneratorWindow, uiGame.ejectorWindow, uiGame.markerWindow, uiGame.dispenserWindow, uiGame.powerNodeWindow, uiGame.beltWindow, uiGame.blueprintBrowser, uiGame.stationWindow, uiGame.fractionatorWindow, uiGame.spraycoaterWindow, uiGame.trafficMonitorWindow, uiGame.labWindow, uiGame.tankWindow, uiGame.minerWindow })
		{
			window.gameObject.AddComponent<RectTransform>();
			window.transform.SetParent(uiGame.windowTrans, false);
			window.gameObject.AddComponent<UIWindow>().onClose.AddListener(window._Close);
		}
		// The generator window's three wind arrows, and its catalyst and product icons on grids.
		uiGame.generatorWindow.speedArrows = new UnityEngine.UI.Image[3];
		for (int i = 0; i < 3; i++)
		{
			uiGame.generatorWindow.speedArrows[i] = new GameObject("speedArrow").AddComponent<UnityEngine.UI.Image>();
			uiGame.generatorWindow.speedArrows[i].transform.SetParent(uiGame.generatorWindow.transform, false);
		}
		uiGame.generatorWindow.cataIcon.gameObject.AddComponent<UIStorageGrid>();
		uiGame.generatorWindow.productIcon.gameObject.AddComponent<UIStorageGrid>();
		// The lab window's six item buttons, each with its count text.
		uiGame.labWindow.itemButtons = new UIButton[6];
		uiGame.labWindow.itemCountTexts = new UnityEngine.UI.Text[6];
		for (int i = 0; i < 6; i++)
		{
			uiGame.labWindow.itemButtons[i] = new GameObject("itemButton").AddComponent<UIButton>();
			uiGame.labWindow.itemButtons[i].transform.SetParent(uiGame.labWindow.transform, false);
			uiGame.labWindow.itemCountTexts[i] = new GameObject("itemCountText").AddComponent<UnityEngine.UI.Text>();
			uiGame.labWindow.itemCountTexts[i].transform.SetParent(uiGame.labWindow.itemButtons[i].transform, false);
		}
		// A goal done stays in the goal panel, ticked, for three seconds before it goes out.
		uiGame.goalPanel.toDelLineDelay = 1f;
		uiGame.goalPanel.groupCompletedOutDelay = 2f;
		// The screenshot tool's combo box drops its list of resolutions: an item node is a text and a button, the first
		// one in the list's content, the others clones of the item template.
		UIComboBox resolutionBox = uiGame.screenshotTool.resolutionComboBox;
		resolutionBox.m_DropDownContent.SetParent(resolutionBox.m_DropDownList, false);
		resolutionBox.m_EmptyItemRes.transform.SetParent(resolutionBox.m_DropDownContent, false);
		resolutionBox.m_EmptyItemRes.gameObject.AddComponent<UnityEngine.UI.Button>();
		resolutionBox.m_ListItemRes.gameObject.AddComponent<UnityEngine.UI.Text>();
		resolutionBox.m_ListItemRes.gameObject.SetActive(false);
		// The load window's filter field lies in its list's scroll content.
		GameObject filter = new GameObject("filterInput");
		filter.transform.SetParent(runner.uiRoot.loadGameWindow.scrollContentRect, false);
		filter.AddComponent<UnityEngine.UI.InputField>();
		GameObject scrollbar = new GameObject("scrollbar");
		scrollbar.transform.SetParent(runner.uiRoot.loadGameWindow.scrollVbarRect, false);
		scrollbar.AddComponent<UIScrollbar>();
		// The galaxy select's star count slider runs over whole star counts, 64 at first; its start button is a button.
		UIGalaxySelect galaxySelect = runner.uiRoot.galaxySelect;
		galaxySelect.starCountSlider.minValue = 32f;
		galaxySelect.starCountSlider.maxValue = 64f;
		galaxySelect.starCountSlider.wholeNumbers = true;
		galaxySelect.starCountSlider.value = 64f;
		galaxySelect.startButtonRect.gameObject.AddComponent<UnityEngine.UI.Button>();
		// The load window's load button shows its label.
		new GameObject("Text", typeof(UnityEngine.UI.Text)).transform.SetParent(runner.uiRoot.loadGameWindow.loadButton.button.transform, false);
		// The globe map's camera is the scene's game camera, asleep until a game begins: a camera on the planet's
		// frame whose final pose is the game blender's, and that the RTS pose of the game blender, orbiting its
		// target, leads.
		GameCamera gameCamera = runner.uiRoot.uiGame.globemap.gameCamera;
		gameCamera.gameObject.SetActive(false);
		gameCamera.transform.SetParent(null, false);
		gameCamera.gameObject.AddComponent<Camera>();
		gameCamera.gameObject.AddComponent<CameraPlanetAux>();
		gameCamera.hdScreenshot = new HDScreenshot();
		gameCamera.finalPoser = gameCamera.finalBlender;
		gameCamera.finalBlender._trans = gameCamera.transform;
		gameCamera.finalBlender.srcPosers = new CameraPoser[] { gameCamera.gameBlender };
		gameCamera.finalBlender.weights = new float[] { 1f };
		gameCamera.gameBlender.srcPosers = new CameraPoser[] { gameCamera.rtsPoser, gameCamera.buildPoser, gameCamera.planetPoser, gameCamera.sailPoser, gameCamera.blueprintPoser };
		gameCamera.gameBlender.weights = new float[] { 1f, 0f, 0f, 0f, 0f };
		gameCamera.rtsPoser.target = gameCamera.rtsTarget;
		gameCamera.rtsPoser.normalFov = 60f;
		gameCamera.rtsPoser.nearClip = 0.1f;
		gameCamera.rtsPoser.farClip = 1000f;
		// The exit splash, once faded in, closes the UI and quits.
		runner.uiRoot.exitProgramSplashTweener.onComplete.AddListener(runner.uiRoot.ExitProgramSplashTweenIn);
		runner.uiRoot.exitProgramSplashTweener.onComplete.AddListener(runner.uiRoot.ExitProgramSplashTweenInEnd);
		runnerObject.SetActive(true);
		// The version text in the main menu's corner.
		GameObject versionText = new GameObject("versionText");
		versionText.SetActive(false);
		versionText.transform.SetParent(runner.uiRoot.uiMainMenu.transform, false);
		UIVersionText text = versionText.AddComponent<UIVersionText>();
		text.firstFrame = true;
		StandInHost.FillSerializedReferences(versionText);
		text.showLogButton.gameObject.AddComponent<UnityEngine.UI.Image>();
		versionText.SetActive(true);
		// The number labels of the mecha window's fleet entries, which the entries find by path.
		UIMechaWindow mechaWindow = runner.uiRoot.uiGame.mechaWindow;
		foreach (UIMechaFleetEntry entry in new[] { mechaWindow.groundFleetEntry, mechaWindow.SpaceFleetEntry })
		{
			GameObject label = new GameObject("title-text");
			label.AddComponent<UnityEngine.UI.Text>();
			label.transform.SetParent(new GameObject("echelon").transform, false);
			label.transform.parent.SetParent(entry.transform, false);
		}
		// The mecha editor's save group shows its file error text in its error tip group.
		UIMechaSaveGroup saveGroup = runner.uiRoot.uiMechaEditor.saveGroup;
		saveGroup.fileErrorTipText.transform.SetParent(saveGroup.fileErrorTipGroup.transform, false);
		// The mecha editor's brushes by brush mode (a plain one for none), with no tips.
		UIMechaEditor mechaEditor = runner.uiRoot.uiMechaEditor;
		mechaEditor.brushes = new UIMechaBrush[] { mechaEditor.gameObject.AddComponent<UIMechaBrush>(), mechaEditor.gameObject.AddComponent<UIMechaBrush_CreateBone>(), mechaEditor.gameObject.AddComponent<UIMechaBrush_SelectVoxel>(), mechaEditor.gameObject.AddComponent<UIMechaBrush_AlterVoxel>() };
		mechaEditor.brushTips = new GameObject[4];
		foreach (UIMechaBrush brush in mechaEditor.brushes)
		{
			brush.mechaEditor = mechaEditor;
		}
		// The editor title's colour cards, shown with the title, one for each of the appearance's colours: a click on one opens
		// the colour picker on it.
		UIMechaColorCards titleCards = mechaEditor.titleGroup.colorCards;
		titleCards.gameObject.SetActive(true);
		titleCards.usedIndex = new int[MechaAppearance.kColorMaxCount];
		titleCards.colorCards = new UnityEngine.UI.Image[titleCards.usedIndex.Length];
		titleCards.colorUsage = new string[titleCards.usedIndex.Length];
		titleCards.colorButton = new UnityEngine.UI.Button[titleCards.usedIndex.Length];
		titleCards.colorUIButtons = new UIButton[titleCards.usedIndex.Length];
		for (int i = 0; i < titleCards.usedIndex.Length; i++)
		{
			int index = i;
			titleCards.usedIndex[i] = i;
			titleCards.colorCards[i] = new GameObject("colorCard" + i).AddComponent<UnityEngine.UI.Image>();
			titleCards.colorCards[i].transform.SetParent(titleCards.transform, false);
			titleCards.colorCards[i].gameObject.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(() => titleCards.OnCardButtonClick(index));
		}
		// The deep profiler's summary texts: the entries' average and largest time per frame.
		UIDeepProfilerInfos profilerInfos = runner.uiRoot.deepProfiler.bottomPanel.infos;
		profilerInfos.summaryTexts = new UnityEngine.UI.Text[2];
		for (int i = 0; i < profilerInfos.summaryTexts.Length; i++)
		{
			profilerInfos.summaryTexts[i] = new GameObject("summaryText" + i).AddComponent<UnityEngine.UI.Text>();
			profilerInfos.summaryTexts[i].transform.SetParent(profilerInfos.transform, false);
		}
		// The UPS tool's speed buttons are images the pointer meets (their clicks are on the UI).
		runner.uiRoot.uiGame.upsTool.simSpeedDecreaseButton.gameObject.AddComponent<UnityEngine.UI.Image>();
		runner.uiRoot.uiGame.upsTool.simSpeedIncreaseButton.gameObject.AddComponent<UnityEngine.UI.Image>();
		// The tutorial tips on the desktop belong to the tutorial window.
		runner.uiRoot.uiGame.tutorialTip.tutorialWindow = runner.uiRoot.uiGame.tutorialWindow;
		runner.uiRoot.uiGame.tutorialWindow.desktopTips = runner.uiRoot.uiGame.tutorialTip;
		// The tip's entry prefab is an asset, active and out of the scene, as prefabs are.
		runner.uiRoot.uiGame.tutorialTip.entryPrefab.transform.SetParent(null, false);
		runner.uiRoot.uiGame.tutorialTip.entryPrefab.gameObject.SetActive(true);
		// So are the blueprint browser's item prefabs.
		foreach (ManualBehaviour prefab in new ManualBehaviour[] { uiGame.blueprintBrowser.addrItemPrefab, uiGame.blueprintBrowser.fileItemPrefab })
		{
			prefab.transform.SetParent(null, false);
			prefab.gameObject.SetActive(true);
		}
		// The control panel's row templates stay in the window, inactive: the rows are made from them.
		UIControlPanelWindow controlPanel = runner.uiRoot.uiGame.controlPanelWindow;
		controlPanel.planetEntryPrefab.gameObject.SetActive(false);
		controlPanel.stationEntryPrefab.gameObject.SetActive(false);
		controlPanel.advancedMinerEntryPrefab.gameObject.SetActive(false);
		controlPanel.markerEntryPrefab.gameObject.SetActive(false);
		controlPanel.markerEntryPrefab.tagEntryPrefab.gameObject.SetActive(false);
		// The achievement popup is a prefab: it stays inactive, and each unlock shows an active copy of it.
		runner.uiRoot.uiGame.achievementPopup.gameObject.SetActive(false);
		// The tutorial window's list shows its entries in one column.
		runner.uiRoot.uiGame.tutorialWindow.entryList.ColumnCount = 1;
		// The dispenser window's group of held-up items is a UI object (the window sizes it), and its storage mode
		// text lies in a group of its own, which the window shows in storage mode only.
		UIDispenserWindow dispenserWindow = runner.uiRoot.uiGame.dispenserWindow;
		dispenserWindow.holdupItemGo.AddComponent<RectTransform>();
		GameObject storageModeGroup = new GameObject("storageModeGroup");
		storageModeGroup.transform.SetParent(dispenserWindow.transform, false);
		dispenserWindow.storageModeText.transform.SetParent(storageModeGroup.transform, false);
		// The abnormality tip is a button: a click on it runs its OnClickTip.
		UIAbnormalityTip abnormalityTip = runner.uiRoot.uiGame.abnormalityTip;
		abnormalityTip.gameObject.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(abnormalityTip.OnClickTip);
		// The title cards' colour picker: its hex field, once edited, picks the colour typed.
		UIMechaEditorColorPicker titlePicker = mechaEditor.titleGroup.colorCards.colorPicker;
		titlePicker.hexaDecInputField.onEndEdit.AddListener(titlePicker.OnHexaDecimalEndEdit);
		// The galaxy server that the milky way's web client talks to: the stand-in, on this machine at the address of
		// the client's setting.
		MilkyWayWebClient.LoadSettings();
		GalaxyServer.Start(MilkyWayWebClient.galaxyServerAddress);
		// The game menu's random tips pop 2 s after the menu opens and stay 60 s, three times, 300 s apart.
		foreach (UIRandomTip tip in new[] { uiGame.gameMenu.randTipButton0, uiGame.gameMenu.randTipButton1, uiGame.gameMenu.randTipButton2 })
		{
			tip.initDelay = 2f;
			tip.lifeTime = 60f;
			tip.delayTime = 300f;
			tip.popCount = 3;
		}
		// The planet detail's tab buttons carry their tabs: base info 0, routes 1, description 2.
		runner.uiRoot.uiGame.planetDetailWindow.routeBtn.data = 1;
		runner.uiRoot.uiGame.planetDetailWindow.planetDescBtn.data = 2;
		// The sandbox menu's category buttons, each with its icon and tip; its vege list's content lies in a scroll
		// view's viewport; its main canvas takes the pointer.
		UISandboxMenu sandboxMenu = uiGame.sandboxMenu;
		sandboxMenu.categoryButtons = new UIButton[3];
		sandboxMenu.categoryIcons = new UnityEngine.UI.Image[3];
		sandboxMenu.categoryTips = new UnityEngine.UI.Text[3];
		for (int i = 0; i < 3; i++)
		{
			sandboxMenu.categoryButtons[i] = new GameObject("category" + i).AddComponent<UIButton>();
			sandboxMenu.categoryButtons[i].transform.SetParent(sandboxMenu.generalGroup, false);
			sandboxMenu.categoryButtons[i].transitions = new[] { new UIButton.Transition() };
			sandboxMenu.categoryIcons[i] = new GameObject("icon").AddComponent<UnityEngine.UI.Image>();
			sandboxMenu.categoryIcons[i].transform.SetParent(sandboxMenu.categoryButtons[i].transform, false);
			sandboxMenu.categoryTips[i] = new GameObject("tip").AddComponent<UnityEngine.UI.Text>();
			sandboxMenu.categoryTips[i].transform.SetParent(sandboxMenu.categoryButtons[i].transform, false);
		}
		// Its eight child buttons, each with its icon; the tools' category (2) and its monitor button, which picks
		// the traffic monitor. The vein categories (0, 1) stay without a click: their picks name vein protos 8-23,
		// which no vein data holds.
		sandboxMenu.childButtons = new UIButton[8];
		sandboxMenu.childIcons = new UnityEngine.UI.Image[8];
		for (int i = 0; i < 8; i++)
		{
			sandboxMenu.childButtons[i] = new GameObject("child" + i).AddComponent<UIButton>();
			sandboxMenu.childButtons[i].transform.SetParent(sandboxMenu.childGroup.transform, false);
			sandboxMenu.childButtons[i].transitions = new[] { new UIButton.Transition() };
			sandboxMenu.childButtons[i].button = sandboxMenu.childButtons[i].gameObject.AddComponent<UnityEngine.UI.Button>();
			sandboxMenu.childButtons[i].data = i;
			sandboxMenu.childButtons[i].onClick += sandboxMenu.OnChildButtonClick;
			sandboxMenu.childIcons[i] = new GameObject("icon").AddComponent<UnityEngine.UI.Image>();
			sandboxMenu.childIcons[i].transform.SetParent(sandboxMenu.childButtons[i].transform, false);
		}
		sandboxMenu.categoryButtons[2].data = 2;
		sandboxMenu.categoryButtons[2].onClick += sandboxMenu.OnCategoryButtonClick;
		UIButton monitorButton = new GameObject("monitorButton").AddComponent<UIButton>();
		monitorButton.transform.SetParent(sandboxMenu.uxGroup.transform, false);
		monitorButton.data = UISandboxMenu.kMonitorProtoId;
		monitorButton.onClick += sandboxMenu.OnChildButtonClick;
		RectTransform vegeView = new GameObject("vegeScrollView").AddComponent<RectTransform>();
		vegeView.SetParent(sandboxMenu.transform, false);
		RectTransform vegePort = new GameObject("viewport").AddComponent<RectTransform>();
		vegePort.SetParent(vegeView, false);
		sandboxMenu.vegeScrollViewConent.SetParent(vegePort, false);
		sandboxMenu.mainCanvas.gameObject.AddComponent<UnityEngine.UI.GraphicRaycaster>();
		// Its player controller is the running game's, which the game UI gives it: the scene holds none for it.
		UnityEngine.Object.DestroyImmediate(sandboxMenu.playerController.gameObject);
		// The game's main behaviour, through which the load window loads a game, is there from the start.
		new GameObject("Game Main").AddComponent<GameMain>();
		// A new game from the arguments: seed and star count, started from the main menu of the first frame.
		// A seed or star count that is no number is reported, and the main menu stays.
		int seed = 0;
		int starCount = 64;
		if (args.Length > 0 && (!int.TryParse(args[0], out seed) || (args.Length > 1 && !int.TryParse(args[1], out starCount))))
		{
			Console.WriteLine(int.TryParse(args[0], out seed) ? "no star count in " + args[1] : "no seed in " + args[0]);
		}
		else if (args.Length > 0)
		{
			StandInHost.RunFrame();
			GameDesc gameDesc = new GameDesc();
			gameDesc.SetForNewGame(0, seed, starCount, 1f);
			gameDesc.combatSettings.enabled = args.Length > 2 && args[2] == "combat";
			DSPGame.StartGame(gameDesc);
		}
	}

	private static void CopyFolder(string from, string to)
	{
		if (!Directory.Exists(from))
		{
			return;
		}
		foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
		{
			string target = Path.Combine(to, Path.GetRelativePath(from, file));
			Directory.CreateDirectory(Path.GetDirectoryName(target));
			File.Copy(file, target, true);
		}
	}
}
