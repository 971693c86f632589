using System;
using GALRIDOR;
using UnityEngine;
using UnityEngine.EventSystems;

// The in-game UI: the HUD roots, the windows and panels of a running game, opened with the game UI and closed with it.
public class UIGame : ManualBehaviour
{
	[Header("Roots")]
	public RectTransform hudRoot;
	public RectTransform hudRootTop;
	// The parent of the tips drawn above everything else.
	public RectTransform tipTop;
	public RectTransform windowTrans;
	public UIGame.Raycaster raycaster;
	// The paper the starmap's minimap is drawn on.
	public RectTransform minimapPaperTrans;

	[Header("Menus and tips")]
	public UIEscMenu escMenu;
	public UITutorialTip tutorialTip;
	public UIRealtimeTip realtimeTip;
	// The area the realtime tips are put in.
	public UITipArea tipArea;
	public UIMessageBox messageBox;

	[Header("Windows")]
	public UITechTree techTree;
	public UIStarmap starmap;
	public UIStarDetail starDetail;
	public UIPlanetStorage planetDetail;
	// The replicator: the production window.
	public UIReplicatorWindow productInfo;
	// The blueprint library: its key opens it on the blueprint folder.
	public UIBlueprintBrowser blueprintBrowser;
	// The sandbox tools of a sandbox game.
	public UISandboxMenu sandboxMenu;
	public UIGamePanel battleBase;
	public UITutorialWindow tutorialWindow;
	// Holds the tutorials that the tutorial window lists.
	public UITutorialManager tutorialManager;
	public UIStatisticsWindow statWindow;
	// The statistics dashboard: the chart tiles of the game's stat plans.
	public UIDashboard dashboard;
	public UIMechaWindow mechaWindow;
	public UISignalPicker signalPicker;

	// The marker inspector's name for the signal picker.
	public UISignalPicker signPicker
	{
		get
		{
			return this.signalPicker;
		}
	}
	public UIItemPicker itemPicker;
	public UIControlPanelWindow controlPanelWindow;

	// The picker of a marker's colour.
	public UIColorPicker colorPicker;

	[Header("Building windows")]
	public UIInserterWindow inserterWindow;
	public UIPowerGeneratorWindow generatorWindow;
	public UIPowerExchangerWindow exchangerWindow;
	public UIAccumulatorWindow accumulatorWindow;

	public UITurretWindow turretWindow;

	public UIFieldGeneratorWindow fieldGeneratorWindow;

	public UIEjectorWindow ejectorWindow;

	public UIMarkerWindow markerWindow;

	public UIDispenserWindow dispenserWindow;

	[Header("Build")]
	// The blueprint paste tool's tip and function panel, and the reform tool's type pick: the tools open them.
	public UIBpPasteTipController blueprintPasteTip;
	public UIBpPasteFunctionPanel blueprintPastePanel;
	public UIReformSelect reformSelect;

	public UIMilkyWay milkyWay;
	// Shows each abnormality that the game's checks record.
	public UIAbnormalityTip abnormalityTip;
	// Lists the goals of the running game.
	public UIGoalPanel goalPanel;

	public event Action<int> onAbnormalityChecked;

	// The detail of a planet (its name, type, orbit and veins) and the tips of its vein groups.
	public UIPlanetDetail planetDetailWindow;
	public UIVeinDetail veinDetail;

	// The detail of a planet opens on it; the detail of a star on the star.
	public void OpenPlanetDetail(PlanetData planet)
	{
		this.planetDetailWindow._Open();
		this.planetDetailWindow.planet = planet;
	}

	public void OpenStarDetail(StarData star)
	{
		this.starDetail.star = star;
		this.starDetail._Open();
		this.starDetail.Refresh();
	}

	// The game is only looked at: the UI lets nothing be changed.
	public static bool viewMode;

	// The planet aux data the UI keeps (whether the vegetation colours were changed).
	public PlanetAuxData planetAux = new PlanetAuxData();
	public UIOptionWindow optionWindow;
	public UISaveGameWindow saveGameWindow;
	public UIStorageWindow storageWindow;
	// The auto save: it runs while the game UI is open.
	public UIAutoSave autoSave;

	// The achievements of the running game: they count only while enabled.
	public UIGame.GameAchievement gameAchievement = new UIGame.GameAchievement();

	// What pops up when the game unlocks an achievement (a prefab: each unlock shows a copy).
	public UIAchievementPopup achievementPopup;

	// The warnings of the game (a building with no power), opened with the game.
	public UIBroadcastWarningWindow broadcastWarningWindow;

	[Header("Dark fog panels")]
	public UIGamePanel dFModePanel;
	public UIGamePanel dFHiveStatPanel;
	public UIGamePanel dFGlobalStatPanel;
	public UIGamePanel dFRelayStatPanel;
	public UIGamePanel dfTinderWindow;

	// The icon panel windows pop up to ask for items, and the item held in hand.
	public UIIconPanel iconPanel;
	public UIHand hand;

	// The sphere editor.
	public UIDysonEditor dysonEditor;

	// The planet globe on the HUD (it opens with the game UI) and the globe map that its globe button opens.
	public UIPlanetGlobe planetGlobe;
	public UIGlobemap globemap;

	public void ToggleGlobemap()
	{
		if (this.globemap.active)
		{
			this.globemap._Close();
			return;
		}
		this.ShutAllFunctionWindow();
		this.globemap._Open();
	}

	// A function window takes the screen: the globe map closes.
	public void OnAnyFunctionWindowOpen()
	{
		if (this.globemap.active)
		{
			this.globemap._Close();
		}
	}

	// The game's tick, as the game UI's panels read it.
	public long gameTick => GameMain.gameTick;

	// The influence mission's goals are counted anew.
	public void SetMissionDirty()
	{
	}

	// The advisor of the running game: made for the game's data, it runs a tick with each frame of the running game.
	public AdvisorLogic advisorLogic;

	// Where the advisor's tips show (its onRandomTip).
	public UIAdvisorTip advisorTip;

	// The research queue of the running game, on the HUD.
	public UIResearchQueue researchQueue;

	public override void _OnUpdate()
	{
		if (!GameMain.isRunning || GameMain.data == null)
		{
			return;
		}
		if (this.advisorLogic == null || this.advisorLogic.gameData != GameMain.data)
		{
			if (this.advisorLogic != null)
			{
				this.advisorLogic.Free();
			}
			this.advisorLogic = new AdvisorLogic();
			this.advisorLogic.Init(GameMain.data);
			this.advisorTip._Free();
			this.advisorTip._Init(GameMain.data);
			this.advisorTip._Open();
			this.advisorLogic.onRandomTip += this.advisorTip.PlayAdvisorTip;
			EventBus.Publish(3100u);
			if (GameMain.data.abnormalData != null)
			{
				GameMain.data.abnormalData.onAbnormalityChecked = this.OnAbnormalityChecked;
			}
			if (GameMain.data.achievementSystem != null)
			{
				GameMain.data.achievementSystem.onAchievementChange = this.OnAchievementChange;
			}
			this.goalPanel._Free();
			this.goalPanel._Init(GameMain.data);
			this.goalPanel._Open();
			this.broadcastWarningWindow._Free();
			this.broadcastWarningWindow._Init(GameMain.data);
			this.broadcastWarningWindow._Open();
			this.researchQueue._Free();
			this.researchQueue._Init(GameMain.data);
			this.researchQueue._Open();
			this.tutorialManager._Create();
			this.tutorialWindow.history = GameMain.history;
			this.tutorialWindow.tutorialId = TutorialProto.NULL;
			// A sandbox game opens the sandbox menu on its player.
			if (GameMain.sandboxToolsEnabled)
			{
				this.sandboxMenu.playerController = GameMain.mainPlayer.controller;
				this.sandboxMenu._Open();
			}
		}
		this.advisorLogic.GameTick(GameMain.gameTick);
		this.advisorTip._Update();
		this.goalPanel._Update();
		this.broadcastWarningWindow._Update();
		if (VFInput.inventory)
		{
			this.TogglePlayerInventory();
		}
		this.OnWindowKeys();
		if (VFInput.GetBindingDown(BuiltinKey.截图模式))
		{
			this.ToggleScreenshotTool();
		}
		Player player = GameMain.mainPlayer;
		// The sail panel shows while the player sails.
		if (player != null && player.sailing != this.sailPanel.active)
		{
			if (player.sailing)
			{
				this.sailPanel._Init();
				this.sailPanel._Open();
			}
			else
			{
				this.sailPanel._Close();
			}
		}
		int inspectee = (player != null && player.controller != null && player.controller.actionInspect != null) ? player.controller.actionInspect.inspectee : 0;
		// A building window closed (Escape, its close button) ends the inspection: a click on the building opens it again.
		if (inspectee > 0 && inspectee == this.inspecteeId && !System.Array.Exists(this.buildingWindows, window => window.active))
		{
			inspectee = player.controller.actionInspect.inspectee = 0;
		}
		if (inspectee != this.inspecteeId)
		{
			this.inspecteeId = inspectee;
			this.OnPlayerInspecteeChange(inspectee);
		}
	}

	// The entity the player's inspect action was last seen on, 0 for none.
	public int inspecteeId;

	// The window of an inspected belt.
	public UIBeltWindow beltWindow;

	// The window of an inspected power node.
	public UIPowerNodeWindow powerNodeWindow;

	// The window of an inspected logistics station.
	public UIStationWindow stationWindow;

	// The window of an inspected fractionator.
	public UIFractionatorWindow fractionatorWindow;

	// The window of an inspected spraycoater.
	public UISpraycoaterWindow spraycoaterWindow;

	// The window of an inspected traffic monitor (monitorWindow is the game menu's light panel).
	public UIMonitorWindow trafficMonitorWindow;

	// The window of an inspected lab.
	public UILabWindow labWindow;

	// The window of an inspected storage tank.
	public UITankWindow tankWindow;

	// The window of an inspected mining machine.
	public UIMinerWindow minerWindow;

	// The windows that an inspected building opens.
	public ManualBehaviour[] buildingWindows
	{
		get
		{
			return new ManualBehaviour[] { this.inserterWindow, this.generatorWindow, this.exchangerWindow, this.accumulatorWindow, this.turretWindow, this.fieldGeneratorWindow, this.ejectorWindow, this.markerWindow, this.dispenserWindow, this.powerNodeWindow, this.beltWindow, this.storageWindow, this.stationWindow, this.fractionatorWindow, this.spraycoaterWindow, this.trafficMonitorWindow, this.labWindow, this.tankWindow, this.minerWindow };
		}
	}

	// The building windows close, and the window of the inspected entity of the local factory opens on it.
	public void OnPlayerInspecteeChange(int entityId)
	{
		foreach (ManualBehaviour window in this.buildingWindows)
		{
			window._Close();
		}
		PlanetFactory factory = GameMain.data.factory;
		if (factory == null || entityId <= 0 || entityId >= factory.entityCursor)
		{
			return;
		}
		EntityData entity = factory.entityPool[entityId];
		if (entity.inserterId > 0)
		{
			this.inserterWindow.inserterId = entity.inserterId;
			this.inserterWindow._Open();
			this.inserterWindow.OnInserterIdChange();
		}
		else if (entity.powerAccId > 0)
		{
			this.accumulatorWindow._Open();
			this.accumulatorWindow.accId = entity.powerAccId;
		}
		else if (entity.powerGenId > 0)
		{
			this.generatorWindow.generatorId = entity.powerGenId;
			this.generatorWindow._Open();
		}
		else if (entity.powerExcId > 0)
		{
			this.exchangerWindow.exchangerId = entity.powerExcId;
			this.exchangerWindow._Open();
			this.exchangerWindow.OnExchangerIdChange();
		}
		else if (entity.turretId > 0)
		{
			this.turretWindow._turretId = entity.turretId;
			this.turretWindow._Open();
		}
		else if (entity.fieldGenId > 0)
		{
			this.fieldGeneratorWindow.fGenId = entity.fieldGenId;
			this.fieldGeneratorWindow._Open();
		}
		else if (entity.ejectorId > 0)
		{
			this.ejectorWindow._Open();
			this.ejectorWindow.ejectorId = entity.ejectorId;
		}
		else if (entity.dispenserId > 0)
		{
			this.dispenserWindow._Open();
			this.dispenserWindow.dispenserId = entity.dispenserId;
		}
		else if (entity.powerNodeId > 0)
		{
			this.powerNodeWindow._nodeId = entity.powerNodeId;
			this.powerNodeWindow._Open();
		}
		else if (entity.beltId > 0)
		{
			this.beltWindow._beltId = entity.beltId;
			this.beltWindow._Open();
		}
		else if (entity.storageId > 0)
		{
			this.storageWindow._storageId = entity.storageId;
			this.storageWindow._Open();
		}
		else if (entity.stationId > 0)
		{
			this.stationWindow._stationId = entity.stationId;
			this.stationWindow._Open();
		}
		else if (entity.fractionatorId > 0)
		{
			this.fractionatorWindow._fractionatorId = entity.fractionatorId;
			this.fractionatorWindow._Open();
		}
		else if (entity.spraycoaterId > 0)
		{
			this.spraycoaterWindow._spraycoaterId = entity.spraycoaterId;
			this.spraycoaterWindow._Open();
		}
		else if (entity.monitorId > 0)
		{
			this.trafficMonitorWindow._monitorId = entity.monitorId;
			this.trafficMonitorWindow._Open();
		}
		else if (entity.labId > 0)
		{
			this.labWindow._labId = entity.labId;
			this.labWindow._Open();
		}
		else if (entity.tankId > 0)
		{
			this.tankWindow._tankId = entity.tankId;
			this.tankWindow._Open();
		}
		else if (entity.minerId > 0)
		{
			this.minerWindow._minerId = entity.minerId;
			this.minerWindow._Open();
		}
		else
		{
			// A map marker keeps its entity: the window opens on the marker of the entity.
			ObjectPool<MarkerComponent> markers = factory.digitalSystem.markers;
			for (int i = 0; i < markers.cursor; i++)
			{
				if (markers.buffer[i] != null && markers.buffer[i].entityId == entityId)
				{
					this.markerWindow._markerId = i;
					this.markerWindow._Open();
					this.markerWindow.OnMarkerIdChange();
					break;
				}
			}
		}
	}

	// The tutorial window opens on the tutorials that the game's history has unlocked.
	public void OpenTutorialWindow()
	{
		this.tutorialManager._Create();
		this.tutorialWindow.history = GameMain.history;
		this.tutorialWindow._Init(GameMain.history);
		// The window picks the tutorial it shows anew: that of the first category unlocked.
		this.tutorialWindow.tutorialProto = null;
		// It picks it while closed: the pick unloads the tutorial shown, which hides the window.
		this.tutorialWindow.Determine();
		this.tutorialWindow._Open();
	}

	// The functions the cursor holds (none while null): the tutorial tips of the basics hide meanwhile.
	public Action cursorFunction5;
	public Action cursorFunction6;
	public Action cursorFunction7;

	// The control panel opens on the game's factories.
	public void OpenControlPanelWindow()
	{
		this.controlPanelWindow._Open();
	}

	// An item was picked for the inspected building: its window shows it at once.
	public void OnSelectItemChange(int itemId)
	{
		this.inserterWindow._Update();
	}

	// An achievement the game unlocked pops up with its name.
	public void OnAchievementChange(int achieveId)
	{
		UIAchievementPopup popup = UnityEngine.Object.Instantiate<UIAchievementPopup>(this.achievementPopup, this.transform);
		popup.gameObject.SetActive(true);
		popup.SetAchievement(achieveId, 5f, 0f);
	}

	// An abnormality the game recorded: the tip opens for the game and shows it.
	public void OnAbnormalityChecked(int protoId)
	{
		if (!this.abnormalityTip.active)
		{
			this.abnormalityTip.gameData = GameMain.data;
			this.abnormalityTip._Open();
		}
		if (this.onAbnormalityChecked != null)
		{
			this.onAbnormalityChecked(protoId);
		}
	}

	// The windows and panels this UI closes when it closes.
	public ManualBehaviour[] windows
	{
		get
		{
			return new ManualBehaviour[]
			{
				this.escMenu, this.tutorialTip, this.techTree, this.starmap, this.starDetail, this.planetDetail,
				this.productInfo, this.battleBase, this.tutorialWindow, this.statWindow, this.dashboard, this.mechaWindow, this.optionWindow,
				this.saveGameWindow, this.storageWindow, this.dFModePanel, this.dFHiveStatPanel, this.dFGlobalStatPanel, this.dFRelayStatPanel,
				this.controlPanelWindow, this.inserterWindow, this.generatorWindow, this.exchangerWindow, this.accumulatorWindow,
				this.inventoryWindow, this.turretWindow, this.fieldGeneratorWindow, this.ejectorWindow,
				this.markerWindow, this.dispenserWindow, this.blueprintBrowser, this.stationWindow,
				this.beltWindow,
				this.fractionatorWindow, this.spraycoaterWindow, this.trafficMonitorWindow, this.labWindow, this.tankWindow, this.minerWindow
			};
		}
	}

	// The update log opens.
	public void ShowUpdateLog()
	{
		UIRoot.instance.updateHistoryWindow.Open();
	}

	// The first open window of the game UI.
	public ManualBehaviour WinActive1
	{
		get
		{
			foreach (ManualBehaviour window in this.windows)
			{
				if (window != null && window.active)
				{
					return window;
				}
			}
			return null;
		}
	}

	// Whether the first open window is a T.
	public bool Has2<T>(ulong key) where T : ManualBehaviour
	{
		return this.WinActive1 is T;
	}

	public override void _OnOpen()
	{
		if (this.hudRoot != null)
		{
			this.hudRoot.gameObject.SetActive(true);
		}
		this.gameData = GameMain.data;
		this.gameMenu._Open();
		if (this.autoSave != null)
		{
			this.autoSave._Open();
		}
		this.trashPanel._Open();
		this.upsTool._Open();
		this.upsTool.uiFpsStat._Open();
		this.planetGlobe._Open();
		this.radarMap._Open();
		this.spaceGuide._Free();
		this.spaceGuide._Init(this.gameData);
		this.spaceGuide._Open();
	}

	public override void _OnClose()
	{
		foreach (ManualBehaviour window in this.windows)
		{
			if (window != null && window.active)
			{
				window._Close();
			}
		}
		if (this.autoSave != null)
		{
			this.autoSave._Close();
		}
		if (this.hudRoot != null)
		{
			this.hudRoot.gameObject.SetActive(false);
		}
		this.ShutAllFunctionWindow();
		this.gameMenu._Close();
		this.trashPanel._Close();
		this.upsTool._Close();
		this.upsTool.uiFpsStat._Close();
		this.planetGlobe._Close();
		this.globemap._Close();
		this.radarMap._Close();
		this.spaceGuide._Free();
		this.sailPanel._Close();
	}

	// The mecha windows open show the mecha anew.
	public void RefreshAllMechaWindows()
	{
		if (this.mechaWindow != null && this.mechaWindow.active)
		{
			this.mechaWindow._Close();
			this.mechaWindow._Open();
		}
	}

	// The personal button of the game menu opens the mecha window.
	// The fatal error tip forgets its error.
	public void ClearFatalError()
	{
		UIFatalErrorTip.ClearError();
	}

	// The click sound of a control (down: 1 on press, 0 on release); the audio settings name no sound to play.
	public void SEClick(PointerEventData.InputButton button, int down, UIButton.AudioSettings audios)
	{
	}

	// The hover sound of a control; the audio settings name no sound to play.
	public void SETick(int enter, UIButton.AudioSettings audios)
	{
	}

	// The game menu under the game UI: its buttons open the game's windows.
	public UIGameMenu gameMenu;

	// The editor tools, and the data pool they compress saves with.
	public EditorController editorController = new EditorController();

	// The data of the game the UI shows, set when it opens.
	[NonSerialized]
	public GameData gameData;

	// The galaxy's transport of the game shown.
	public GalacticTransport galacticTransport
	{
		get
		{
			return (this.gameData != null) ? this.gameData.galacticTransport : null;
		}
	}

	// The display states that the game menu's detail-function buttons switch: the digital signs and the HP bars.
	[NonSerialized]
	public int digitalSystemState;

	[NonSerialized]
	public int showHpBar;

	// The ocean cursor has been turned off by hand (a detail-function button).
	[NonSerialized]
	public bool oceanCursorDisabled;

	[Header("Function panels")]
	public UIGamePanel powerPanel;
	public UIGamePanel adventurePanel;
	public UIGamePanel signPanel;
	public UIGamePanel monitorWindow;
	public UIGamePanel guide;
	public UIGamePanel combatUI;

	// The function windows that ToggleWindow opens and closes, by number.
	public const int PRODUCTION_WINDOW = 1;
	public const int DYSON_WINDOW = 2;
	public const int STAT_WINDOW = 3;
	public const int TECH_WINDOW = 4;
	public const int PERSONAL_WINDOW = 5;
	public const int STATISTICS_WINDOW = 6;
	public const int SETTINGS_WINDOW = 7;
	public const int VEIN_WINDOW = 8;
	public const int POWER_WINDOW = 9;
	public const int GUIDE_WINDOW = 10;
	public const int ADVENTURE_WINDOW = 11;
	public const int DEFENSE_WINDOW = 12;
	public const int SIGN_WINDOW = 13;

	// The window of a number: the function windows and the detail-function panels.
	public ManualBehaviour FunctionWindow(int window)
	{
		switch (window)
		{
			case UIGame.PRODUCTION_WINDOW:
				return this.productInfo;
			case UIGame.DYSON_WINDOW:
				return this.dysonEditor;
			case UIGame.STAT_WINDOW:
				return this.dashboard;
			case UIGame.TECH_WINDOW:
				return this.techTree;
			case UIGame.PERSONAL_WINDOW:
				return this.mechaWindow;
			case UIGame.STATISTICS_WINDOW:
				return this.statWindow;
			case UIGame.SETTINGS_WINDOW:
				return this.optionWindow;
			case UIGame.VEIN_WINDOW:
				return this.veinDetail;
			case UIGame.POWER_WINDOW:
				return this.powerPanel;
			case UIGame.GUIDE_WINDOW:
				return this.guide;
			case UIGame.ADVENTURE_WINDOW:
				return this.adventurePanel;
			case UIGame.DEFENSE_WINDOW:
				return this.combatUI;
			case UIGame.SIGN_WINDOW:
				return this.signPanel;
			default:
				return null;
		}
	}

	// An open function window closes; a closed one opens and the other function windows close.
	public void ToggleWindow(int window)
	{
		ManualBehaviour target = this.FunctionWindow(window);
		if (target != null && target.active)
		{
			target._Close();
			return;
		}
		this.ShutAllFunctionWindow();
		if (target != null)
		{
			target._Open();
		}
	}

	// Every open function window closes.
	public void ShutAllFunctionWindow()
	{
		for (int i = UIGame.PRODUCTION_WINDOW; i <= UIGame.SIGN_WINDOW; i++)
		{
			ManualBehaviour window = this.FunctionWindow(i);
			if (window != null && window.active)
			{
				window._Close();
			}
		}
	}

	public void ManualDisableOceanCursor()
	{
		this.oceanCursorDisabled = true;
	}

	// The entities' signs switched between their kinds; nothing in the build draws the signs.
	public void OnSystemSignChanged()
	{
	}

	// The trash panel and the UPS tool (with its FPS statistics) on the HUD: they open with the game UI.
	public UITrashPanel trashPanel;

	public UIUPSTool upsTool;

	// The player's inventory with the delivery panel of its mecha, and the tip panel laid out beside it.
	public UIInventoryWindow inventoryWindow;

	public UITipPanel tipPanel;

	// The inventory key opens the inventory on the main player, or closes it.
	public void TogglePlayerInventory()
	{
		if (this.inventoryWindow.active)
		{
			this.inventoryWindow._Close();
			return;
		}
		if (this.inventoryWindow.gameData != GameMain.data)
		{
			this.inventoryWindow._Init(GameMain.data);
		}
		this.inventoryWindow._Open();
	}

	// The window keys, read through their bindings: each opens its window, or closes it when it is open.
	public void OnWindowKeys()
	{
		if (VFInput.milkyWay)
		{
			this.ToggleStarmap();
		}
		if (VFInput.GetBindingDown(BuiltinKey.打开制造面板))
		{
			this.OnProductionButtonClick();
		}
		if (VFInput.GetBindingDown(BuiltinKey.打开机体面板))
		{
			this.OnPersonalButtonClick();
		}
		if (VFInput.GetBindingDown(BuiltinKey.打开指引手册))
		{
			if (this.tutorialWindow.active)
			{
				this.tutorialWindow._Close();
			}
			else
			{
				this.OpenTutorialWindow();
			}
		}
		if (VFInput.GetBindingDown(BuiltinKey.打开分析面板))
		{
			this.OnStatisticsButtonClick();
		}
		if (VFInput.GetBindingDown(BuiltinKey.打开仪表盘))
		{
			this.OnStatButtonClick();
		}
		if (VFInput.GetBindingDown(BuiltinKey.打开全局控制面板))
		{
			if (this.controlPanelWindow.active)
			{
				this.controlPanelWindow._Close();
			}
			else
			{
				this.OpenControlPanelWindow();
			}
		}
		if (VFInput.GetBindingDown(BuiltinKey.打开科技树))
		{
			this.OnTechButtonClick();
		}
		if (VFInput.GetBindingDown(BuiltinKey.打开行星视图))
		{
			this.ToggleGlobemap();
		}
		if (VFInput.GetBindingDown(BuiltinKey.打开戴森球面板))
		{
			this.OnDysonButtonClick();
		}
		if (VFInput.GetBindingDown(BuiltinKey.打开蓝图库0))
		{
			if (this.blueprintBrowser.active)
			{
				this.blueprintBrowser._Close();
			}
			else
			{
				this.blueprintBrowser._Open();
			}
		}
		// The blueprint keys: copy the buildings to pick, or paste the blueprint that the browser's inspector shows.
		if (VFInput.GetBindingDown(BuiltinKey.复制蓝图))
		{
			GameMain.mainPlayer.controller.OpenBlueprintCopyMode();
		}
		if (VFInput.GetBindingDown(BuiltinKey.粘贴蓝图))
		{
			GameMain.mainPlayer.controller.OpenBlueprintPasteMode(this.blueprintBrowser.inspector.blueprint, this.blueprintBrowser.inspector.filePath);
		}
	}

	// The starmap opens, the other function windows closing; from the open starmap the key goes on to the milky way
	// (escape closes the starmap).
	public void ToggleStarmap()
	{
		if (this.starmap.active)
		{
			UIRoot.instance.OnStartMilkyWayLoading();
			return;
		}
		this.ShutAllFunctionWindow();
		this.starmap._Open();
	}

	// The trash system's window is the trash panel.
	public void ShowTrashSystemWindow()
	{
		this.trashPanel._Open();
	}

	public void OnProductionButtonClick()
	{
		this.ToggleWindow(UIGame.PRODUCTION_WINDOW);
	}

	// The Dyson button opens the sphere editor on the local star's sphere.
	public void OnDysonButtonClick()
	{
		if (GameMain.localStar == null)
		{
			return;
		}
		GameMain.data.CreateDysonSphere(GameMain.localStar.index);
		this.ToggleWindow(UIGame.DYSON_WINDOW);
	}

	public void OnStatButtonClick()
	{
		this.ToggleWindow(UIGame.STAT_WINDOW);
	}

	public void OnTechButtonClick()
	{
		this.ToggleWindow(UIGame.TECH_WINDOW);
	}

	public void OnPersonalButtonClick()
	{
		// A window made for the mecha of an earlier game is made anew.
		if (this.mechaWindow.inited && this.mechaWindow.player != GameMain.mainPlayer)
		{
			this.mechaWindow._Free();
		}
		this.ToggleWindow(UIGame.PERSONAL_WINDOW);
	}

	public void OnStatisticsButtonClick()
	{
		this.ToggleWindow(UIGame.STATISTICS_WINDOW);
	}

	[Serializable]
	public class GameAchievement
	{
		public bool AchievementEnabled = true;
	}

	// The camera through which screen points fall on the game UI.
	[Serializable]
	public class Raycaster
	{
		public Camera eventCamera;
	}

	// The radar map of the local star's system, on the HUD: it opens with the game UI.
	public UIRadarMap3DControl radarMap;

	// The space guide on the HUD (the near astros and ships): it opens with the game UI on the game's data.
	public UISpaceGuide spaceGuide;
	// The mecha editor (the UI root's), its builder, tooltip and object list panel (its bone inspector).
	public UIMechaEditor mechaEditor
	{
		get
		{
			return UIRoot.instance.uiMechaEditor;
		}
	}

	public UIBuilder builder = new UIBuilder();

	public UITooltip tooltip;

	public UIObjListPanel objListPanel;

	public Vector2 localMousePosition
	{
		get
		{
			return (Vector2)Input.mousePosition;
		}
	}

	public Vector2 screenMousePosition
	{
		get
		{
			return (Vector2)Input.mousePosition;
		}
	}

	public void SetUIInScreen(RectTransform rect, Vector2 pos, Vector2 pivot, float margin)
	{
		rect.position = pos;
	}

	public void OpenUIWithToggle(ManualBehaviour ui, System.Action onOpen)
	{
		if (ui != null)
		{
			ui._Open();
		}
		if (onOpen != null)
		{
			onOpen();
		}
	}

	// The sail panel: the sail speed, altitude and compass while the player sails.
	public UISailPanel sailPanel;

	// The screenshot tool: the screenshot mode key opens it, or closes it when it is open.
	public UIScreenshotTool screenshotTool;

	public void ToggleScreenshotTool()
	{
		if (this.screenshotTool.active)
		{
			this.screenshotTool._Close();
			return;
		}
		this.screenshotTool._Open();
	}
}
