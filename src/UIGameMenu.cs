/*
 * Runs the in-game main menu bar. Six function buttons and a settings button open windows through
 * uiGame, _OnUpdate shows the current research with its icon, progress fill and tip text, and
 * OnLanguageChange refills tip texts whenever the language changes. Each detail-function button
 * has three behaviors chosen by modifier keys: a plain click toggles a window, while Control and
 * Shift clicks first rewrite sign, station or statistics data of the entities in the local
 * planet's factory and then close or toggle windows. Those batch edits run only when the player is
 * not sailing and a local factory exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGameMenu : ManualBehaviour
{
	public UIGame uiGame;

	public Button button0;

	public Button button1;

	public Button button2;

	public Button button3;

	public Button button4;

	public Button button5;

	public Button buttonS;

	public Sprite defaultTechIcon;

	public Image techImage;

	public Image techProgress;

	public UIButton techTip;

	public RectTransform detailFuncGroup;

	public UIButton dfVeinButton;

	public UIButton dfPowerButton;

	public UIButton dfGuideButton;

	public UIButton dfDefenseButton;

	public UIButton dfSignButton;

	public UIButton dfIconButton;

	public UIButton dfLightButton;

	public UIButton dfHpBarButton;

	public UIRandomTip randTipButton0;

	public UIRandomTip randTipButton1;

	public UIRandomTip randTipButton2;

	public string techTipText = "";

	public int showingTech = -1;

	public int showingTechCurLevel = -1;

	public override void _OnCreate()
	{
		// Records the start levels of items 1 to 3 into slots 0 to 2 of
		// StatisticsRecord.startLvParts, then the defense equipment start level.
		for (int i = 0; i < 3; i++)
		{
			StatisticsRecord.startLvParts[i] = GameMain.statistics.productStats.GetItemStartLevel(i + 1);
		}
		StatisticsRecord.startDefenseEquipment = GameMain.statistics.productStats.GetDefenseEquipmentStartLevel();
		// Subscribes to language changes and fills the texts once now, because the subscription
		// only fires on later changes.
		Localization.onLanguageChange = (Localization.LanguageChange)Delegate.Combine(Localization.onLanguageChange, new Localization.LanguageChange(OnLanguageChange));
		OnLanguageChange();
	}

	public override void _OnDestroy()
	{
		// Delegate.Remove matches by target and method, so a new delegate for the same
		// OnLanguageChange removes the one added in _OnCreate.
		Localization.onLanguageChange = (Localization.LanguageChange)Delegate.Remove(Localization.onLanguageChange, new Localization.LanguageChange(OnLanguageChange));
	}

	public override bool _OnInit()
	{
		return true;
	}

	public override void _OnFree()
	{
	}

	public override void _OnRegEvent()
	{
		EventSystem.AddUIButtonClickListener(button0, OnButton0Click);
		EventSystem.AddUIButtonClickListener(button1, OnButton1Click);
		EventSystem.AddUIButtonClickListener(button2, OnButton2Click);
		EventSystem.AddUIButtonClickListener(button3, OnButton3Click);
		EventSystem.AddUIButtonClickListener(button4, OnButton4Click);
		EventSystem.AddUIButtonClickListener(button5, OnButton5Click);
		EventSystem.AddUIButtonClickListener(buttonS, OnButtonSClick);
		EventSystem.AddUIButtonClickListener(dfVeinButton, OnDfVeinButtonClick);
		EventSystem.AddUIButtonClickListener(dfPowerButton, OnDfPowerButtonClick);
		EventSystem.AddUIButtonClickListener(dfGuideButton, OnDfGuideButtonClick);
		EventSystem.AddUIButtonClickListener(dfDefenseButton, OnDfDefenseButtonClick);
		EventSystem.AddUIButtonClickListener(dfSignButton, OnDfSignButtonClick);
		EventSystem.AddUIButtonClickListener(dfIconButton, OnDfIconButtonClick);
		EventSystem.AddUIButtonClickListener(dfLightButton, OnDfLightButtonClick);
		EventSystem.AddUIButtonClickListener(dfHpBarButton, OnDfHpBarButtonClick);
	}

	public override void _OnUnregEvent()
	{
		EventSystem.RemoveUIButtonClickListener(button0, OnButton0Click);
		EventSystem.RemoveUIButtonClickListener(button1, OnButton1Click);
		EventSystem.RemoveUIButtonClickListener(button2, OnButton2Click);
		EventSystem.RemoveUIButtonClickListener(button3, OnButton3Click);
		EventSystem.RemoveUIButtonClickListener(button4, OnButton4Click);
		EventSystem.RemoveUIButtonClickListener(button5, OnButton5Click);
		EventSystem.RemoveUIButtonClickListener(buttonS, OnButtonSClick);
		EventSystem.RemoveUIButtonClickListener(dfVeinButton, OnDfVeinButtonClick);
		EventSystem.RemoveUIButtonClickListener(dfPowerButton, OnDfPowerButtonClick);
		EventSystem.RemoveUIButtonClickListener(dfGuideButton, OnDfGuideButtonClick);
		EventSystem.RemoveUIButtonClickListener(dfDefenseButton, OnDfDefenseButtonClick);
		EventSystem.RemoveUIButtonClickListener(dfSignButton, OnDfSignButtonClick);
		EventSystem.RemoveUIButtonClickListener(dfIconButton, OnDfIconButtonClick);
		EventSystem.RemoveUIButtonClickListener(dfLightButton, OnDfLightButtonClick);
		EventSystem.RemoveUIButtonClickListener(dfHpBarButton, OnDfHpBarButtonClick);
	}

	// The menu's random tips pop while it is open.
	public override void _OnOpen()
	{
		randTipButton0._Open();
		randTipButton1._Open();
		randTipButton2._Open();
	}

	public override void _OnClose()
	{
		randTipButton0._Close();
		randTipButton1._Close();
		randTipButton2._Close();
	}

	public override void _OnUpdate()
	{
		// Details are shown only when the current tech has an entry in techStates.
		if (uiGame.gameData.history.techStates.ContainsKey(uiGame.gameData.history.currentTech))
		{
			TechState techState = uiGame.gameData.history.techStates[uiGame.gameData.history.currentTech];
			// Progress in whole percent, truncated: 250 of 1000 hashes gives 25, shown as the 952
			// text plus "25%" with a fill of 0.25; at 100 or more the 951 text replaces the
			// percentage.
			int num = (int)((techState.hashUploaded * 100) / techState.hashNeeded);
			TechProto techProto = LDB.techs.Select(uiGame.gameData.history.currentTech);
			techTipText = techProto.name + "-" + ((num >= 100) ? "951".Translate() : ("952".Translate() + num + "%"));
			techImage.sprite = techProto.iconSprite;
			techProgress.fillAmount = (float)num / 100f;
			// showingTech and showingTechCurLevel record what is on display, and both are -1 when
			// nothing is.
			showingTech = uiGame.gameData.history.currentTech;
			showingTechCurLevel = techState.curLevel;
		}
		else
		{
			// Without a state entry the tip shows the 951 text, the default icon and a full bar.
			techTipText = "951".Translate();
			techImage.sprite = defaultTechIcon;
			techProgress.fillAmount = 1f;
			showingTech = -1;
			showingTechCurLevel = -1;
		}
		techTip.text.text = techTipText;
	}

	public void OnLanguageChange()
	{
		// Keeps an existing tip setting and creates one only when missing, so repeated language
		// changes update the same object.
		randTipButton0.tips = ((randTipButton0.tips == null) ? new UIButton.TipSetting(true) : randTipButton0.tips);
		randTipButton0.tips.delay = 0.5f;
		randTipButton0.tips.width = 400;
		randTipButton0.tips.tipText = "702".Translate();
		randTipButton0.tips.corner = 1;
		randTipButton0.tips.offset = new Vector2(30f, -30f);
		randTipButton0.tipTitle = "701".Translate();
		randTipButton0.tipText = "700".Translate();
		randTipButton1.tips = ((randTipButton1.tips == null) ? new UIButton.TipSetting(true) : randTipButton1.tips);
		randTipButton1.tips.delay = 0.5f;
		randTipButton1.tips.width = 400;
		randTipButton1.tips.tipText = "689".Translate();
		randTipButton1.tips.corner = 1;
		randTipButton1.tips.offset = new Vector2(30f, -30f);
		randTipButton1.tipTitle = "687".Translate();
		randTipButton1.tipText = "688".Translate();
		randTipButton2.tips = ((randTipButton2.tips == null) ? new UIButton.TipSetting(true) : randTipButton2.tips);
		randTipButton2.tips.delay = 0.5f;
		randTipButton2.tips.width = 400;
		randTipButton2.tips.tipText = "691".Translate();
		randTipButton2.tips.corner = 1;
		// The third tip sits 50 units lower instead of 30.
		randTipButton2.tips.offset = new Vector2(30f, -50f);
		randTipButton2.tipTitle = "690".Translate();
		randTipButton2.tipText = "692".Translate();
		// Only the first four detail buttons get tip text here, and their tips must already exist.
		dfVeinButton.tips.tipText = "2200".Translate();
		dfPowerButton.tips.tipText = "2201".Translate();
		dfGuideButton.tips.tipText = "2202".Translate();
		dfDefenseButton.tips.tipText = "2203".Translate();
	}

	public void OnButton0Click()
	{
		uiGame.OnProductionButtonClick();
	}

	public void OnButton0ClickCallback()
	{
		// Each call adds another listener to the Unity button itself, beside the one registered in
		// _OnRegEvent; calling it twice makes one click run the handler twice.
		button0.onClick.AddListener(delegate
		{
			OnButton0Click();
		});
	}

	public void OnButton1Click()
	{
		uiGame.OnDysonButtonClick();
	}

	public void OnButton1ClickCallback()
	{
		button1.onClick.AddListener(delegate
		{
			OnButton1Click();
		});
	}

	public void OnButton2Click()
	{
		uiGame.OnStatButtonClick();
	}

	public void OnButton2ClickCallback()
	{
		button2.onClick.AddListener(delegate
		{
			OnButton2Click();
		});
	}

	public void OnButton3Click()
	{
		uiGame.OnTechButtonClick();
	}

	public void OnButton4Click()
	{
		uiGame.OnPersonalButtonClick();
	}

	public void OnButton5Click()
	{
		uiGame.OnStatisticsButtonClick();
	}

	public void OnButtonSClick()
	{
		uiGame.ToggleWindow(UIGame.SETTINGS_WINDOW);
	}

	public void OnDfVeinButtonClick()
	{
		if (VFInput.control)
		{
			Player mainPlayer = GameMain.mainPlayer;
			PlanetFactory planetFactory = uiGame.gameData.localPlanet?.factory;
			// Station pool of the local factory, or null when there is no local planet, factory or
			// pool.
			StationComponent[] array = ((planetFactory != null && planetFactory.transport.stationPool != null) ? planetFactory.transport.stationPool : null);
			if (!mainPlayer.sailing && planetFactory != null && array != null)
			{
				// Slot 0 is skipped, and null slots are skipped inside the loop.
				for (int i = 1; i < array.Length; i++)
				{
					StationComponent stationComponent = array[i];
					if (stationComponent != null)
					{
						// Reads the station entity's connection in slot 15, sets both outputs to 0
						// and writes it back to the same slot; the other read values are
						// discarded.
						PrebuildData prebuildData = planetFactory.ReadObjectConn(stationComponent.entityId, 15, out var _, out var _);
						prebuildData.output1 = (prebuildData.output2 = 0);
						planetFactory.WriteObjectConn(stationComponent.entityId, 15, false, prebuildData.output1, prebuildData.output2);
					}
				}
			}
			// Control ends with all function windows shut rather than the vein window toggled.
			uiGame.ManualDisableOceanCursor();
			uiGame.ShutAllFunctionWindow();
		}
		else if (VFInput.shift)
		{
			Player mainPlayer2 = GameMain.mainPlayer;
			PlanetFactory planetFactory2 = uiGame.gameData.localPlanet?.factory;
			StationComponent[] array2 = ((planetFactory2 != null && planetFactory2.transport.stationPool != null) ? planetFactory2.transport.stationPool : null);
			if (!mainPlayer2.sailing && planetFactory2 != null && array2 != null)
			{
				for (int j = 1; j < array2.Length; j++)
				{
					StationComponent stationComponent2 = array2[j];
					if (stationComponent2 != null)
					{
						PrebuildData prebuildData2 = planetFactory2.ReadObjectConn(stationComponent2.entityId, 15, out var _, out var _);
						// Shift writes 7 into both outputs instead of 0, then toggles the vein
						// window.
						prebuildData2.output1 = (prebuildData2.output2 = 7);
						planetFactory2.WriteObjectConn(stationComponent2.entityId, 15, false, prebuildData2.output1, prebuildData2.output2);
					}
				}
			}
			uiGame.ToggleWindow(UIGame.VEIN_WINDOW);
		}
		else
		{
			// A plain click disables the ocean cursor before toggling the vein window.
			uiGame.ManualDisableOceanCursor();
			uiGame.ToggleWindow(UIGame.VEIN_WINDOW);
		}
	}

	public void OnDfPowerButtonClick()
	{
		if (VFInput.control)
		{
			Player mainPlayer = GameMain.mainPlayer;
			PlanetFactory planetFactory = uiGame.gameData.localPlanet?.factory;
			EntityData[] array = ((planetFactory != null && planetFactory.entityPool != null) ? planetFactory.entityPool : null);
			if (!mainPlayer.sailing && planetFactory != null && array != null)
			{
				for (int i = 1; i < array.Length; i++)
				{
					EntityData entityData = array[i];
					// An entity is processed when its id is non-zero and either its first sign
					// icon is 4, 8 or 15 or its proto id is one of the four listed.
					if ((planetFactory.entitySignPool[i].iconId0 != 4 && planetFactory.entitySignPool[i].iconId0 != 8 && planetFactory.entitySignPool[i].iconId0 != 15 && entityData.protoId != 2201 && entityData.protoId != 2211 && entityData.protoId != 2204 && entityData.protoId != 2205) || entityData.id == 0)
					{
						continue;
					}
					SignData entitySignPool = planetFactory.entitySignPool[i];
					// The first sign icon doubles as an index into both statistic bill arrays and
					// networkServes, so it must stay within their bounds.
					planetFactory.analysisStatBills[entitySignPool.iconId0]++;
					planetFactory.powerStatBills[entitySignPool.iconId0] += (long)planetFactory.powerSystem.networkServes[entitySignPool.iconId0].TotalPoolOfNetworkId(entityData.powerNetId);
					// Only the entity at networkServes' ptr that has no power consumer link and at
					// least one accumulator spreads its icon: each accumulator without an icon
					// gets (icon + 1) % 16, so 4 becomes 5 and 15 wraps to 0.
					if (entityData.id == planetFactory.powerSystem.networkServes[entitySignPool.iconId0].ptr && entityData.powerConId <= 0 && entityData.powerAccIds.Length > 0)
					{
						int num = 1;
						for (int j = 0; j < entityData.powerAccIds.Length; j++)
						{
							if (planetFactory.entitySignPool[entityData.powerAccIds[j]].iconId0 == 0)
							{
								planetFactory.entitySignPool[entityData.powerAccIds[j]].iconId0 = (uint)((entitySignPool.iconId0 + num) % 16);
							}
						}
					}
				}
			}
			uiGame.ManualDisableOceanCursor();
			uiGame.ShutAllFunctionWindow();
		}
		else if (VFInput.shift)
		{
			Player mainPlayer2 = GameMain.mainPlayer;
			PlanetFactory planetFactory2 = uiGame.gameData.localPlanet?.factory;
			EntityData[] array2 = ((planetFactory2 != null && planetFactory2.entityPool != null) ? planetFactory2.entityPool : null);
			if (!mainPlayer2.sailing && planetFactory2 != null && array2 != null)
			{
				for (int k = 1; k < array2.Length; k++)
				{
					EntityData entityData2 = array2[k];
					// First pass: untagged entities (both icons 0) with one of the four listed
					// proto ids get icon 4, so the second pass below counts them too.
					if (planetFactory2.entitySignPool[k].iconId0 == 0 && planetFactory2.entitySignPool[k].iconId1 == 0 && (entityData2.protoId == 2201 || entityData2.protoId == 2211 || entityData2.protoId == 2204 || entityData2.protoId == 2205) && entityData2.id != 0)
					{
						planetFactory2.entitySignPool[k].iconId0 = 4u;
					}
				}
				for (int l = 1; l < array2.Length; l++)
				{
					EntityData entityData3 = array2[l];
					// Second pass takes non-empty entities that need power and whose own sign,
					// generator sign or accumulator sign has icon 4, then tallies them as the
					// Control branch does.
					if ((planetFactory2.entitySignPool[l].iconId0 != 4 && planetFactory2.entitySignPool[entityData3.powerGenId].iconId0 != 4 && planetFactory2.entitySignPool[entityData3.powerAccId].iconId0 != 4) || entityData3.id == 0 || !planetFactory2.entityNeedsPower[l])
					{
						continue;
					}
					SignData entitySignPool = planetFactory2.entitySignPool[l];
					planetFactory2.analysisStatBills[entitySignPool.iconId0]++;
					planetFactory2.powerStatBills[entitySignPool.iconId0] += (long)planetFactory2.powerSystem.networkServes[entitySignPool.iconId0].TotalPoolOfNetworkId(entityData3.powerNetId);
					if (entityData3.id == planetFactory2.powerSystem.networkServes[entitySignPool.iconId0].ptr && entityData3.powerConId <= 0 && entityData3.powerAccIds.Length > 0)
					{
						int num2 = 1;
						for (int m = 0; m < entityData3.powerAccIds.Length; m++)
						{
							if (planetFactory2.entitySignPool[entityData3.powerAccIds[m]].iconId0 == 0)
							{
								planetFactory2.entitySignPool[entityData3.powerAccIds[m]].iconId0 = (uint)((entitySignPool.iconId0 + num2) % 16);
							}
						}
					}
				}
			}
			// A showing power panel closes all windows; otherwise the power window is toggled.
			if (uiGame.powerPanel.isShowing)
			{
				uiGame.ShutAllFunctionWindow();
			}
			else
			{
				uiGame.ToggleWindow(UIGame.POWER_WINDOW);
			}
		}
		else
		{
			// A plain click disables the ocean cursor, then toggles the power window.
			uiGame.ManualDisableOceanCursor();
			uiGame.ToggleWindow(UIGame.POWER_WINDOW);
		}
	}

	public void OnDfGuideButtonClick()
	{
		if (VFInput.control)
		{
			// Control clears all star map and guide markers, hides the POI list and closes the
			// combat UI, leaving windows as they are.
			uiGame.starmap.pointMarker.Clear();
			uiGame.guide.guideNavigationMarker.Clear();
			uiGame.planetDetail.ActivePOIListData(false, null);
			uiGame.combatUI._OnClose();
		}
		else
		{
			if (!VFInput.shift)
			{
				uiGame.ManualDisableOceanCursor();
				uiGame.ToggleWindow(UIGame.GUIDE_WINDOW);
				return;
			}
			// Shift trims both marker sets with distance limits 55 and 20 and hides the POI list.
			uiGame.starmap.pointMarker.RemoveWithMaxDist(55f);
			uiGame.guide.guideNavigationMarker.RemoveWithMaxDist(20f);
			uiGame.planetDetail.ActivePOIListData(false, null);
			// The combat UI opens only when no vertical launch is running, the monitor grade at
			// index 8 is 0, and tech 2309 is neither current nor unlocked.
			if (!GameMain.history.verticalLaunching && GameMain.history.monitorSectionGrades != null && GameMain.history.monitorSectionGrades.Length != 0 && GameMain.history.monitorSectionGrades[8] == 0 && GameMain.history.currentTech != 2309 && !GameMain.history.TechUnlocked(2309))
			{
				uiGame.combatUI._OnOpen();
			}
			// An open adventure panel closes all windows; otherwise the adventure window is
			// toggled.
			if (uiGame.adventurePanel.isOpened)
			{
				uiGame.ShutAllFunctionWindow();
			}
			else
			{
				uiGame.ToggleWindow(UIGame.ADVENTURE_WINDOW);
			}
		}
	}

	public void OnDfDefenseButtonClick()
	{
		if (VFInput.control)
		{
			Player mainPlayer = GameMain.mainPlayer;
			PlanetFactory planetFactory = uiGame.gameData.localPlanet?.factory;
			EntityData[] array = ((planetFactory != null && planetFactory.entityPool != null) ? planetFactory.entityPool : null);
			if (!mainPlayer.sailing && planetFactory != null && array != null)
			{
				MilitaryTargetPool targetPool = planetFactory.enemyPool.targetPool;
				for (int i = 1; i < array.Length; i++)
				{
					EntityData entityData = array[i];
					if (entityData.id == 0)
					{
						continue;
					}
					// The sign slot is changed in place through a ref, so the assignments below
					// write into the pool entry itself.
					ref SignData reference = ref planetFactory.entitySignPool[entityData.id];
					ushort turretId = entityData.turretId;
					ushort stationId = entityData.stationId;
					// Only blank first icons are filled, so existing icons survive repeated
					// clicks: a turret copies its target entry's icon, else a station does, else
					// an entity that needs power gets 8.
					if (reference.iconId0 == 0)
					{
						if (turretId > 0)
						{
							reference.iconId0 = targetPool.GetTarget(turretId).iconId0;
						}
						else if (stationId > 0)
						{
							reference.iconId0 = targetPool.GetTarget(stationId).iconId0;
						}
						else if (planetFactory.entityNeedsPower[i])
						{
							reference.iconId0 = 8u;
						}
					}
				}
			}
			uiGame.ManualDisableOceanCursor();
			uiGame.ShutAllFunctionWindow();
		}
		else if (VFInput.shift)
		{
			// Shift repeats the Control fill, then closes all windows when the planet detail is at
			// window layer 7, and otherwise toggles the defense window.
			Player mainPlayer2 = GameMain.mainPlayer;
			PlanetFactory planetFactory2 = uiGame.gameData.localPlanet?.factory;
			EntityData[] array2 = ((planetFactory2 != null && planetFactory2.entityPool != null) ? planetFactory2.entityPool : null);
			if (!mainPlayer2.sailing && planetFactory2 != null && array2 != null)
			{
				MilitaryTargetPool targetPool2 = planetFactory2.enemyPool.targetPool;
				for (int j = 1; j < array2.Length; j++)
				{
					EntityData entityData2 = array2[j];
					if (entityData2.id == 0)
					{
						continue;
					}
					ref SignData reference2 = ref planetFactory2.entitySignPool[entityData2.id];
					ushort turretId2 = entityData2.turretId;
					ushort stationId2 = entityData2.stationId;
					if (reference2.iconId0 == 0)
					{
						if (turretId2 > 0)
						{
							reference2.iconId0 = targetPool2.GetTarget(turretId2).iconId0;
						}
						else if (stationId2 > 0)
						{
							reference2.iconId0 = targetPool2.GetTarget(stationId2).iconId0;
						}
						else if (planetFactory2.entityNeedsPower[j])
						{
							reference2.iconId0 = 8u;
						}
					}
				}
			}
			if (uiGame.planetDetail.windowLayer == 7)
			{
				uiGame.ShutAllFunctionWindow();
			}
			else
			{
				uiGame.ToggleWindow(UIGame.DEFENSE_WINDOW);
			}
		}
		else
		{
			uiGame.ManualDisableOceanCursor();
			uiGame.ToggleWindow(UIGame.DEFENSE_WINDOW);
		}
	}

	public void OnDfSignButtonClick()
	{
		if (VFInput.control)
		{
			Player mainPlayer = GameMain.mainPlayer;
			PlanetFactory planetFactory = uiGame.gameData.localPlanet?.factory;
			EntityData[] array = ((planetFactory != null && planetFactory.entityPool != null) ? planetFactory.entityPool : null);
			// Flips the digital sign state: 0 becomes 1 and any other value becomes 0. This
			// happens even while sailing, before the planet check.
			int digitalSystemState = uiGame.digitalSystemState;
			uiGame.digitalSystemState = ((digitalSystemState == 0) ? 1 : 0);
			if (!mainPlayer.sailing && planetFactory != null)
			{
				if (array != null)
				{
					for (int i = 1; i < array.Length; i++)
					{
						if (array[i].id != 0)
						{
							// Every non-empty entity takes the new state as its sign type.
							planetFactory.entitySignPool[i].signType = (uint)uiGame.digitalSystemState;
						}
					}
				}
				// uiGame is told of the change only when the player is on a planet with a factory.
				uiGame.OnSystemSignChanged();
			}
			// A sign panel that is already open closes all windows; otherwise the sign window is
			// toggled.
			if (uiGame.signPanel.isOpened)
			{
				uiGame.ShutAllFunctionWindow();
			}
			else
			{
				uiGame.ToggleWindow(UIGame.SIGN_WINDOW);
			}
		}
		else
		{
			uiGame.ManualDisableOceanCursor();
			uiGame.ToggleWindow(UIGame.SIGN_WINDOW);
		}
	}

	public void OnDfIconButtonClick()
	{
		if (VFInput.control)
		{
			Player mainPlayer = GameMain.mainPlayer;
			PlanetFactory planetFactory = uiGame.gameData.localPlanet?.factory;
			if (!mainPlayer.sailing && planetFactory != null)
			{
				EntityData[] entityPool = planetFactory.entityPool;
				if (entityPool != null)
				{
					// Control clears the first sign icon of every entity, addressed by its id; the
					// Shift branch clears the second icon. Both end with all windows shut.
					for (int i = 0; i < entityPool.Length; i++)
					{
						int id = entityPool[i].id;
						if (id != 0)
						{
							planetFactory.entitySignPool[id].iconId0 = 0u;
						}
					}
				}
			}
			uiGame.ManualDisableOceanCursor();
			uiGame.ShutAllFunctionWindow();
		}
		else if (VFInput.shift)
		{
			Player mainPlayer2 = GameMain.mainPlayer;
			PlanetFactory planetFactory2 = uiGame.gameData.localPlanet?.factory;
			if (!mainPlayer2.sailing && planetFactory2 != null)
			{
				EntityData[] entityPool2 = planetFactory2.entityPool;
				if (entityPool2 != null)
				{
					for (int j = 0; j < entityPool2.Length; j++)
					{
						int id2 = entityPool2[j].id;
						if (id2 != 0)
						{
							planetFactory2.entitySignPool[id2].iconId1 = 0u;
						}
					}
				}
			}
			uiGame.ManualDisableOceanCursor();
			uiGame.ShutAllFunctionWindow();
		}
		else
		{
			uiGame.ManualDisableOceanCursor();
			uiGame.ToggleWindow(UIGame.SIGN_WINDOW);
		}
	}

	public void OnDfLightButtonClick()
	{
		if (VFInput.control)
		{
			Player mainPlayer = GameMain.mainPlayer;
			PlanetFactory planetFactory = uiGame.gameData.localPlanet?.factory;
			if (!mainPlayer.sailing && planetFactory != null)
			{
				EntityData[] entityPool = planetFactory.entityPool;
				if (entityPool != null)
				{
					// Control clears sign icon 2 and Shift clears icon 3 of every entity.
					for (int i = 0; i < entityPool.Length; i++)
					{
						int id = entityPool[i].id;
						if (id != 0)
						{
							planetFactory.entitySignPool[id].iconId2 = 0u;
						}
					}
				}
			}
			uiGame.ManualDisableOceanCursor();
			uiGame.ShutAllFunctionWindow();
		}
		else if (VFInput.shift)
		{
			Player mainPlayer2 = GameMain.mainPlayer;
			PlanetFactory planetFactory2 = uiGame.gameData.localPlanet?.factory;
			if (!mainPlayer2.sailing && planetFactory2 != null)
			{
				EntityData[] entityPool2 = planetFactory2.entityPool;
				if (entityPool2 != null)
				{
					for (int j = 0; j < entityPool2.Length; j++)
					{
						int id2 = entityPool2[j].id;
						if (id2 != 0)
						{
							planetFactory2.entitySignPool[id2].iconId3 = 0u;
						}
					}
				}
			}
			uiGame.ManualDisableOceanCursor();
			uiGame.ShutAllFunctionWindow();
		}
		else
		{
			// A plain click triggers the monitor window's light jump and flips its light button
			// highlight.
			uiGame.monitorWindow.OnLightJumpClick();
			uiGame.monitorWindow.lightBtn.Highlighted = !uiGame.monitorWindow.lightBtn.Highlighted;
		}
	}

	public void OnDfHpBarButtonClick()
	{
		if (VFInput.control)
		{
			Player mainPlayer = GameMain.mainPlayer;
			PlanetFactory planetFactory = uiGame.gameData.localPlanet?.factory;
			if (!mainPlayer.sailing && planetFactory != null)
			{
				EntityData[] entityPool = planetFactory.entityPool;
				if (entityPool != null)
				{
					// Control clears sign icon 4 and Shift clears icon 5 of every entity.
					for (int i = 0; i < entityPool.Length; i++)
					{
						int id = entityPool[i].id;
						if (id != 0)
						{
							planetFactory.entitySignPool[id].iconId4 = 0u;
						}
					}
				}
			}
			uiGame.ManualDisableOceanCursor();
			uiGame.ShutAllFunctionWindow();
		}
		else if (VFInput.shift)
		{
			Player mainPlayer2 = GameMain.mainPlayer;
			PlanetFactory planetFactory2 = uiGame.gameData.localPlanet?.factory;
			if (!mainPlayer2.sailing && planetFactory2 != null)
			{
				EntityData[] entityPool2 = planetFactory2.entityPool;
				if (entityPool2 != null)
				{
					for (int j = 0; j < entityPool2.Length; j++)
					{
						int id2 = entityPool2[j].id;
						if (id2 != 0)
						{
							planetFactory2.entitySignPool[id2].iconId5 = 0u;
						}
					}
				}
			}
			uiGame.ManualDisableOceanCursor();
			uiGame.ShutAllFunctionWindow();
		}
		else
		{
			Player mainPlayer3 = GameMain.mainPlayer;
			PlanetFactory planetFactory3 = uiGame.gameData.localPlanet?.factory;
			int showHpBar = uiGame.showHpBar;
			// A plain click flips showHpBar between 0 and 1 (any non-zero value becomes 0), copies
			// it into every entity's iconType and makes the button highlight match.
			uiGame.showHpBar = ((showHpBar == 0) ? 1 : 0);
			if (!mainPlayer3.sailing && planetFactory3 != null)
			{
				EntityData[] entityPool3 = planetFactory3.entityPool;
				if (entityPool3 != null)
				{
					for (int k = 0; k < entityPool3.Length; k++)
					{
						int id3 = entityPool3[k].id;
						if (id3 != 0)
						{
							planetFactory3.entitySignPool[id3].iconType = (uint)uiGame.showHpBar;
						}
					}
				}
			}
			uiGame.ShutAllFunctionWindow();
			if (uiGame.showHpBar == 1)
			{
				dfHpBarButton.highlighted = true;
			}
			else
			{
				dfHpBarButton.highlighted = false;
			}
		}
	}
}
