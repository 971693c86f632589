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
	public UIGamePanel tutorialTip;
	public UIRealtimeTip realtimeTip;
	// The area the realtime tips are put in.
	public UITipArea tipArea;
	public UIMessageBox messageBox;

	[Header("Windows")]
	public UITechTree techTree;
	public UIStarmap starmap;
	public UIGamePanel starDetail;
	public UIGamePanel planetDetail;
	public UIGamePanel productInfo;
	public UIGamePanel battleBase;
	public UIGamePanel tutorialWindow;
	public UIStatisticsWindow statWindow;
	public UIMechaWindow mechaWindow;
	public UISignalPicker signalPicker;
	// The detail of a planet (its name, type, orbit and veins) and the tips of its vein groups.
	public UIPlanetDetail planetDetailWindow;
	public UIVeinDetail veinDetail;

	// The game is only looked at: the UI lets nothing be changed.
	public static bool viewMode;

	// The planet aux data the UI keeps (whether the vegetation colours were changed).
	public PlanetAuxData planetAux = new PlanetAuxData();
	public UIOptionWindow optionWindow;
	public UISaveGameWindow saveGameWindow;
	public UIStorageWindow storageWindow;

	// The achievements of the running game: they count only while enabled.
	public UIGame.GameAchievement gameAchievement = new UIGame.GameAchievement();

	[Header("Dark fog panels")]
	public UIGamePanel dFModePanel;
	public UIGamePanel dFHiveStatPanel;
	public UIGamePanel dFGlobalStatPanel;
	public UIGamePanel dFRelayStatPanel;
	public UIGamePanel dfTinderWindow;

	// The icon panel windows pop up to ask for items, and the item held in hand.
	public UIIconPanel iconPanel;
	public UIHand hand;

	// The advisor of the running game: made for the game's data, it runs a tick with each frame of the running game.
	public AdvisorLogic advisorLogic;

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
		}
		this.advisorLogic.GameTick(GameMain.gameTick);
	}

	// The windows and panels this UI closes when it closes.
	public ManualBehaviour[] windows
	{
		get
		{
			return new ManualBehaviour[]
			{
				this.escMenu, this.tutorialTip, this.techTree, this.starmap, this.starDetail, this.planetDetail,
				this.productInfo, this.battleBase, this.tutorialWindow, this.statWindow, this.mechaWindow, this.optionWindow,
				this.saveGameWindow, this.storageWindow, this.dFModePanel, this.dFHiveStatPanel, this.dFGlobalStatPanel, this.dFRelayStatPanel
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
		if (this.hudRoot != null)
		{
			this.hudRoot.gameObject.SetActive(false);
		}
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
	public void OnPersonalButtonClick()
	{
		// A window made for the mecha of an earlier game is made anew.
		if (this.mechaWindow.inited && this.mechaWindow.player != GameMain.mainPlayer)
		{
			this.mechaWindow._Free();
		}
		this.mechaWindow._Open();
	}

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
}
