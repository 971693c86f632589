/*
 * Lists the local game saves as rows, shows details for the selected one, and loads it with
 * optional sandbox or goal-level settings. Opening or registering the window calls RefreshList,
 * which rebuilds the rows from GameSave_Local.GetGameSaves, narrowed by the search field. Each row
 * gets this window as its loadWindow. Assigning `selected` runs OnSelectedChange, which resets or
 * fills the goal panel, the sandbox and goal-level controls, and the shared flags
 * loadWithSandboxTools, loadWithGoalLevel and gameDescIsSandBox. Every frame _OnUpdate enables the
 * load button. LoadSelectedGame may first ask for confirmation, then DoLoadSelectedGame sets up
 * the scenario and profile, loads the save and closes the window.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class UILoadGameWindow : ManualBehaviour
{
    [SerializeField]
    public UIGameSaveEntry entryPrefab;
    [SerializeField]
    public UIButton cancelButton;
    [SerializeField]
    public UIButton loadButton;

    [SerializeField]
    public UIButton showButton;

    [SerializeField]
    public GameObject loadSandboxGroup;

    [SerializeField]
    public UIToggle loadSandboxToggle;

    [SerializeField]
    public Text loadSandboxTipText;

    [SerializeField]
    public GameObject goalLevelGroup;

    [SerializeField]
    public UIComboBox goalLevelComboBox;


    [SerializeField]
    public Button blankPlace;
    
    [SerializeField]
    public RectTransform scrollContentRect;
    
    [SerializeField]
    public RectTransform scrollVbarRect;
    
    [SerializeField]
    public RectTransform scrollViewportRect;

    [SerializeField]
    public GameObject emptyTipText;

    [SerializeField]
    public RectTransform detailContent;

    [SerializeField]
    public RawImage screenShotImage;

    [SerializeField]
    public Text corruptText;

    [SerializeField]
    public Text prop1Text;

    [SerializeField]
    public Text prop2Text;

    [SerializeField]
    public Text prop3Text;

    [SerializeField]
    public Text prop4Text;

    [SerializeField]
    public Text prop5Text;

    [SerializeField]
    public Text prop6Text;

    [SerializeField]
    public Text prop7Text;

    [SerializeField]
    public Text prop8Text;

    [SerializeField]
    public GameObject creatorGo;

    [SerializeField]
    public Camera uiCamera;

    // 存档属性面板

    [SerializeField]
    public RectTransform propertyContentRect;
    [SerializeField]
    public UIIconCount propertyItemPrefab;
    [SerializeField]
    public UIIconCount[] propertyItems; 

    [SerializeField]
    public UIGoalSetting goalSetting;

    // 将要开始的游戏的参数
    public class GameParam
    {
        public GameDesc gameDesc;
    }

    public GameParam gameParam = new GameParam();

    // 窗口的按钮：载入所选存档
    public void OnButtonClick(int obj)
    {
        OnLoadClick(obj);
    }

    /// <summary>
    /// Backing field for propertyPosY. It starts at 0, the same y that _OnCreate writes straight
    /// into detailContent, so the two agree until the setter is first used.
    /// </summary>
    public float _propertyPosY;

    /// <summary>
    /// Flipped by the show button. OnSelectedChange sets it to true when the selection is cleared
    /// and to false when a save is selected. While it is false the property panel counts as shown.
    /// </summary>
    public bool zeroPropertyProduction;

    // The window was opened again over a list it already shows.
    public bool reactive;

    public bool showPropertyPanel
    {
        get
        {
            // Shown when the flag is off, or whenever the selection is corrupted. For a corrupted
            // save this is true whatever the flag holds.
            return !zeroPropertyProduction || (selected != null && selected.isCorrupted);
        }
    }

    public float targetPropertyPosY
    {
        get
        {
            if(showPropertyPanel)
            {
                // The panel's target y is -190 while it is shown and 0 otherwise.
                return -190.0f;
            }
            return 0;
        }
    }

    public float propertyPosY
    {
        get
        {
            return _propertyPosY;
        }
        set
        {
            // Equal values are skipped, so assigning the same y again does not touch the layout.
            if(value != _propertyPosY)
            {
                _propertyPosY = value;
                detailContent.anchoredPosition = new Vector2(detailContent.anchoredPosition.x, _propertyPosY);
            }
        }
    }

    /// <summary>
    /// Sandbox-tools choice for the next load. OnSelectedChange and _OnOpen set it back to false.
    /// </summary>
    public bool loadWithSandboxTools;

    /// <summary>
    /// True when the selected save's tutorial name contains the sandbox key string.
    /// DoLoadSelectedGame branches on it both before and after the load.
    /// </summary>
    public bool gameDescIsSandBox;
    /// <summary>
    /// Goal level to apply on load. It is taken from the save's customGoalKey, or None when that
    /// key is 0 or less.
    /// </summary>
    public EGoalLevel loadWithGoalLevel;

    public List<UIGameSaveEntry> entries;

    public Texture2D screenShotTex;

    /// <summary>
    /// Creates the texture once at 268×268 and reuses it after that. Unity's LoadImage replaces its
    /// pixels, and its size, with the decoded image.
    /// </summary>
    public void ReadScreenShotTexture(byte[] buffer)
    {
        if(screenShotTex == null)
        {
            screenShotTex = new Texture2D(268, 268);
        }
        screenShotTex.LoadImage(buffer);
    }

    public UIGameSaveEntry _selected;

    /// <summary>
    /// The setter runs OnSelectedChange on every assignment, even the same value. RefreshList
    /// relies on this when it moves the selection to a newly built row with the same filename.
    /// </summary>
    public UIGameSaveEntry selected
    {
        get
        {
            return _selected;
        }
        set
        {
            _selected = value;
            OnSelectedChange();
        }
    }

    /// <summary>
    /// Wires the buttons, the combo box and the search field. The search field is the first
    /// InputField under scrollContentRect, inactive ones included; RefreshList reads its text
    /// through the same lookup.
    /// </summary>
    public override void _OnCreate()
    {
        reactive = false;
        zeroPropertyProduction = false;
        if(entries == null)
        {
            entries = new List<UIGameSaveEntry>();
        }
        cancelButton.onClick += OnCancelClick;
        loadButton.onClick += OnLoadClick;
        showButton.onClick += OnShowClick;
        blankPlace.onClick.AddListener(OnBlankClick);
        goalLevelComboBox.WhenItemIndexChange = OnComboBoxClick;
        scrollContentRect.GetComponentInChildren<InputField>(true).onValueChanged.AddListener(OnFilterChange);
        detailContent.anchoredPosition = new Vector2(detailContent.anchoredPosition.x, 0);
    }

    /// <summary>
    /// Each unsubscribe is null-checked, since referenced objects may already be gone when the
    /// window is destroyed.
    /// </summary>
    public override void _OnDestroy()
    {
        if (loadButton != null)
        {
            loadButton.onClick -= OnLoadClick;
        }
        if (cancelButton != null)
        {
            cancelButton.onClick -= OnCancelClick;
        }
        if(showButton != null)
        {
            showButton.onClick -= OnShowClick;
        }
        if(blankPlace)
        {
            blankPlace.onClick.RemoveListener(OnBlankClick);
        }
        if (goalLevelComboBox != null)
        {
            goalLevelComboBox.WhenItemIndexChange = null;
        }
    }

    public override void _OnRegEvent()
    {
        RefreshList();
    }

    /// <summary>
    /// Destroys the rows and clears the Data of every objective setting that exists.
    /// </summary>
    public override void _OnUnregEvent()
    {
        ClearList();
        if (goalSetting != null && goalSetting.objectiveSettings != null)
        {
            for (int i = 0; i < goalSetting.objectiveSettings.Length; i++)
            {
                if(goalSetting.objectiveSettings[i] != null)
                {
                    goalSetting.objectiveSettings[i].Data = null;
                }
            }
        }
    }

    /// <summary>
    /// Clearing `selected` before RefreshList means no earlier row can be matched, so the window
    /// always opens with nothing selected and the sandbox and goal controls hidden.
    /// </summary>
    public override void _OnOpen()
    {
        selected = null;
        loadWithSandboxTools = false;
        gameDescIsSandBox = false;
        goalLevelGroup.SetActive(false);
        loadSandboxGroup.SetActive(false);
        loadSandboxToggle.isOn = false;
        goalLevelComboBox.CurItemIndex = 0;
        loadWithGoalLevel = EGoalLevel.None;
        RefreshList();
    }

    public override void _OnClose()
    {
        ClearList();
    }

    /// <summary>
    /// Each frame this picks the goal combo's warning while the goal group is visible, and sets the
    /// load button's state and label.
    /// </summary>
    public override void _OnUpdate()
    {
        if(goalLevelGroup.activeInHierarchy)
        {
            if (GameMain.instance.GetGoalLevelReached(EGoalLevel.HigherTech))
            {
                goalLevelComboBox.WarningText = "更难的目标需要更高的航空科技等级".Translate();
            }
            else
            {
                goalLevelComboBox.WarningText = "";
            }
        }
        if(loadButton != null)
        {
            bool canClick = false;
            if(selected != null)
            {
                // A corrupted selection always makes showPropertyPanel true, so the button is
                // enabled whenever anything is selected. LoadSelectedGame then turns a corrupted
                // save away with a tip.
                if(showPropertyPanel && selected.isCorrupted)
                {
                    canClick = true;
                }
                else if(!selected.isCorrupted)
                {
                    canClick = true;
                }
            }
            loadButton.button.interactable = canClick;
            if (selected != null)
            {
                // The button label shows the selected save's tutorialName, or nothing when there
                // is no selection.
                loadButton.button.GetComponentInChildren<Text>().text = selected.gameData.tutorialName;
            }
            else
            {
                loadButton.button.GetComponentInChildren<Text>().text = "";
            }
        }
    }

    /// <summary>
    /// The filter is a case-sensitive substring test on the file name; an empty filter keeps every
    /// save. ClearList has already emptied `entries`, so the row index (entries.Count) and
    /// displayIndex both count kept rows from 0. A previous selection is carried over by filename
    /// to its new row, otherwise it is cleared.
    /// </summary>
    public void RefreshList()
    {
        string filter = scrollContentRect.GetComponentInChildren<InputField>(true).text;
        ClearList();
        List<string> gameSaveArr = new List<string>(GameSave_Local.GetGameSaves());
        int index = 0;
        bool foundSelected = false;
        foreach(string file in gameSaveArr)
        {
            if(!string.IsNullOrEmpty(filter))
            {
                if (!file.Contains(filter))
                    continue;
            }
            UIGameSaveEntry entry = CreateEntry(entries.Count, index, file);
            if(selected != null)
            {
                if(selected.filename.Equals(file))
                {
                    selected = entry;
                    foundSelected = true;
                }
            }
            ++index;
        }
        if (scrollVbarRect != null)
        {
            // The scrollbar size is viewport width / max(viewport width, content width), so it
            // never goes above 1. For example, 900 / max(900, 920) ≈ 0.978.
            scrollVbarRect.GetComponentInChildren<UIScrollbar>(true).size = 1.0f * scrollViewportRect.sizeDelta.x / Math.Max(scrollViewportRect.sizeDelta.x,scrollContentRect.sizeDelta.x);
        }
        if(!foundSelected)
        {
            selected = null;
        }
        emptyTipText.gameObject.SetActive(entries.Count <= 0);
    }

    /// <summary>
    /// Rows are 118 tall with a 6 gap, so row n sits at y = -6 - 124·n and x = 18 + 370·(n % 2).
    /// Row 3 lands at (388, -378). The content height grows to max(viewport height, |y| + 124),
    /// which is 502 for row 3, so the last row stays reachable.
    /// </summary>
    public UIGameSaveEntry CreateEntry(int index, int displayIndex, string filename)
    {
        UIGameSaveEntry obj = GameObject.Instantiate(entryPrefab);
        obj.name = filename;
        obj.index = index;
        obj.displayIndex = displayIndex;
        obj.filename = filename;
        obj.loadWindow = this;
        obj.SetEntry(index, displayIndex, new System.IO.FileInfo(GameSave.SavePath(filename)));
        RectTransform rectTransform = obj.transform as RectTransform;
        rectTransform.SetParent(scrollContentRect, false);
        rectTransform.sizeDelta = new Vector2(920, 118);
        rectTransform.pivot = new Vector2(0, 1);
        rectTransform.localPosition = new Vector3(3 + 370 * (index % 2) + 15, -6 - (118 + 6) * (index), 0);
        // isOddIndex is set to true for even displayIndex values (0, 2, …).
        obj.isOddIndex = (displayIndex & 1) == 0;
        rectTransform.gameObject.SetActive(true);
        scrollContentRect.sizeDelta = new Vector2(920, Math.Max(scrollViewportRect.sizeDelta.y, Math.Abs(rectTransform.localPosition.y) + 124));
        entries.Add(obj);
        return obj;
    }

    /// <summary>
    /// Besides destroying every row, this hides and unticks the sandbox option, since it belongs to
    /// a selection from the old list.
    /// </summary>
    public void ClearList()
    {
        foreach(UIGameSaveEntry entry in entries)
        {
            GameObject.Destroy(entry.gameObject);
        }
        entries.Clear();
        loadSandboxGroup.SetActive(false);
        loadSandboxToggle.isOn = false;
    }

    /// <summary>
    /// This call and DoLoadSelectedGame both check the same guard and ProcessHelperUI.CanConfirm. A
    /// save flagged meetIssue first shows a message box, and that box's confirm response calls
    /// DoLoadSelectedGame.
    /// </summary>
    public void LoadSelectedGame()
    {
        if (selected != null && (!selected.isCorrupted || !showPropertyPanel))
        {
            if (!ProcessHelperUI.CanConfirm())
            {
                return; 
            }
            if(selected.meetIssue)
            {
                UIMessageBox.Show("存档版本不支持标题".Translate(), "存档兼容性说明".Translate(), "取消".Translate(), 2, null, new UIMessageBox.Response[] {
                        new UIMessageBox.Response(this.DoLoadSelectedGame)
                    });
            }
            else
            {
                DoLoadSelectedGame();
            }
            return;
        }
        UIRealtimeTip.Popup("请选择存档".Translate());
    }

    /// <summary>
    /// The guard is checked again because this can run later, from the message-box callback, when
    /// the selection may have changed.
    /// </summary>
    public void DoLoadSelectedGame()
    {
        if (selected != null && (!selected.isCorrupted || !showPropertyPanel))
        {
            if (!ProcessHelperUI.CanConfirm())
            {
                return; 
            }
            if (loadWithSandboxTools)
            {
                // Sandbox tools asked for on a non-sandbox save need a confirmation. Its callback
                // sets the scenario's test flags, reopens the UI root and loads the save. This
                // call then returns, so the profile settings, the game-name update and _Close
                // below do not run on that path.
                if (!gameDescIsSandBox)
                {
                    UIMessageBox.Show("更改属性激活精英模式警告".Translate(), "更改属性激活精英模式警告确认".Translate(), "取消".Translate(), 2, null, new UIMessageBox.Response[] {
                        new UIMessageBox.Response(() => {
                            GameMain.history.SetTechPointPerHashAfterReform(5000);
                            GameMain.gameScenario.NotifyOnUnlockSandboxTools();
                            GameMain.gameScenario._isTest = true;
                            GameMain.gameScenario.SetAllTechResources(true);
                            GameMain.gameScenario.SetNoFuelRequired(true);
                            GameMain.gameScenario.SetBlueprintLimitDisabled(true);
                            GameMain.gameScenario.SetFreeMechaBlinking(true);
                            UIRoot.instance._OnOpen();
                            GameMain.instance.LoadSelectedGame(selected);
                        })
                    });
                    return;
                }
            }
            else if (GameMain.gameScenario != null)
            {
                GameMain.gameScenario._isTest = false;
                GameMain.gameScenario.ResetResearchMode();
                GameMain.gameScenario.SetAllTechResources(false);
                GameMain.gameScenario.SetNoFuelRequired(false);
                GameMain.gameScenario.SetBlueprintLimitDisabled(false);
                GameMain.gameScenario.SetFreeMechaBlinking(false);
                GameMain.gameScenario._isSim = false;
            }
            Mecha.forceRevenge = false;
            DspProfile.NextGameIdForRandom = 0;
            // The extra value is taken from the preset whose index is the goal level minus 1; a
            // level numbered 3 reads presetGameDescs[2]. With no goal level it is 0.
            DspProfile.NextGameSaveAddtional = loadWithGoalLevel > EGoalLevel.None ? GameDesc.presetGameDescs[(int)loadWithGoalLevel - 1].goalAdditional : 0;
            DspProfile.NextGameGoalLevel = loadWithGoalLevel;
            UIRoot.instance.uiGame.gameAchievement.AchievementEnabled = false;
            UIRoot.instance._OnOpen();
            GameMain.instance.LoadSelectedGame(selected);
            // Settings applied after the load: a non-sandbox save gets forceRevenge and a tech
            // point ratio of 3. Sandbox tools reach the block below only for sandbox saves,
            // because the non-sandbox case returned earlier.
            if (!gameDescIsSandBox)
            {
                Mecha.forceRevenge = true;
                GameMain.history.SetTechPointRatio(3.0f);
            }
            if (loadWithSandboxTools)
            {
                GameMain.history.SetTechPointPerHashAfterReform(5000);
                GameMain.gameScenario.NotifyOnUnlockSandboxTools();
                GameMain.gameScenario._isTest = true;
                GameMain.gameScenario.SetAllTechResources(true);
                GameMain.gameScenario.SetNoFuelRequired(true);
                GameMain.gameScenario.SetBlueprintLimitDisabled(true);
                GameMain.gameScenario.SetFreeMechaBlinking(true);
            }
            else if(loadWithGoalLevel > EGoalLevel.Normal)
            {
                GameMain.gameScenario._isGoal = true;
                GameMain.gameScenario._goalLevel = loadWithGoalLevel;
                GameMain.history.CurrentRoundSetGoalLevel(loadWithGoalLevel);
                GameMain.history.SetLumenStones(GameDesc.presetGameDescs[(int)loadWithGoalLevel - 1].goalAdditional);
            }
            {
                // The remembered game name is the filename up to its first '['; "Base[2]" becomes
                // "Base". GameConfig is saved only when that name changes.
                string name = selected.filename;
                int index = name.IndexOf("[");
                if (index != -1)
                {
                    name = name.Substring(0, index);
                }
                if (!GameConfig.gameName.Equals(name))
                {
                    GameConfig.gameName = name;
                    GameConfig.Save();
                }
            }
            _Close();
        }
        else
        {
            UIRealtimeTip.Popup("请选择存档".Translate());
        }
    }

    public void OnCancelClick(int obj)
    {
        // With no game running, cancelling goes back to the main menu instead of only closing.
        if (!GameMain.isRunning)
        {
            UIRoot.instance.OpenMainMenuWindow();
        }
        _Close();
    }

    // The rows narrow to the saves whose names hold the filter, as it is typed.
    public void OnFilterChange(string filter)
    {
        RefreshList();
    }

    public void OnLoadClick(int obj)
    {
        LoadSelectedGame();
    }

    // 展示存档
    public void OnShowClick(int obj)
    {
        zeroPropertyProduction = !zeroPropertyProduction;
    }

    public void OnBlankClick()
    {
        selected = null;
    }

    /// <summary>
    /// The screenshot is reset to a placeholder from Resources on every change. With no selection,
    /// the goal panel is reset to a named preset and closed, every property icon is released with
    /// index -1, and all load options and texts are cleared. With a save, its objectiveDecision is
    /// bound to the goal panel and the options are derived from its data.
    /// </summary>
    public void OnSelectedChange()
    {
        screenShotImage.texture = Resources.Load<Texture2D>("Textures/archive_hover");
        if (selected == null)
        {
            goalSetting.DeleteData();
            goalSetting.HideSelection();
            goalSetting.InitializePanels();
            goalSetting.ResetByName("人工智能");
            goalSetting._Close();
            creatorGo.SetActive(false);
            corruptText.gameObject.SetActive(false);
            emptyTipText.SetActive(true);
            zeroPropertyProduction = true;
            foreach (UIIconCount property in propertyItems)
            {
                property.originalParent = propertyContentRect;
                property.index = -1;
                ProtoID.ReleaseUIIconCount(property);
            }
            loadSandboxGroup.SetActive(false);
            loadSandboxToggle.isOn = false;
            goalLevelGroup.SetActive(false);
            goalLevelComboBox.CurItemIndex = 0;
            goalLevelComboBox.WarningText = "";
            loadWithSandboxTools = false;
            loadWithGoalLevel = EGoalLevel.None;
            gameDescIsSandBox = false;
            prop1Text.text = "";
            prop2Text.text = "";
            prop3Text.text = "";
            prop4Text.text = "";
            prop5Text.text = "";
            prop6Text.text = "";
            prop7Text.text = "";
            prop8Text.text = "";
        }
        else
        {

            zeroPropertyProduction = false;
            goalSetting.VerifyData();
            goalSetting.Data = selected.gameData.objectiveDecision;
            goalSetting.SelectedIndex = -1;
            goalSetting.CalcNameExist();
            creatorGo.SetActive(true);
            corruptText.gameObject.SetActive(selected.isCorrupted);
            emptyTipText.SetActive(false);
            GameData gameData = selected.gameData;
            gameDescIsSandBox = gameData.tutorialName.Contains("沙盒模式");
            if (gameDescIsSandBox)
            {
                loadSandboxGroup.SetActive(false);
                loadSandboxToggle.isOn = false;
                goalLevelGroup.SetActive(false);
                goalLevelComboBox.CurItemIndex = 0;
                goalLevelComboBox.WarningText = "";
                loadWithSandboxTools = false;
                loadWithGoalLevel = EGoalLevel.None;
            }
            else
            {
                loadSandboxGroup.SetActive(false);
                loadSandboxToggle.isOn = false;
                goalLevelGroup.SetActive(false);
                // A customGoalKey of 0 or less means no goal. A positive key is used both as the
                // EGoalLevel value and as the combo index, and key 5 gets a translated warning.
                // The groups stay hidden here; OnComboBoxClick shows the sandbox option once a
                // nonzero goal index is picked.
                if (gameData.customGoalKey <= 0)
                {
                    goalLevelComboBox.CurItemIndex = 0;
                    goalLevelComboBox.WarningText = "";
                    loadWithGoalLevel = EGoalLevel.None;
                }
                else
                {
                    loadWithGoalLevel = (EGoalLevel)gameData.customGoalKey;
                    goalLevelGroup.SetActive(false);
                    goalLevelComboBox.CurItemIndex = gameData.customGoalKey;
                    if(gameData.customGoalKey == 5)
                    { 
                        goalLevelComboBox.WarningText = "超时空试炼需要赛季数据".Translate();
                    }
                    else
                    {
                        goalLevelComboBox.WarningText = "";
                    }
                }
            }
            corruptText.gameObject.SetActive(selected.isCorrupted);
            if (selected.creation != null)
            {
                selected.creation.CopyInformationToUI(this);
                creatorGo.SetActive(true);
            }
            else
            {
                creatorGo.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Versions up to the running game's are returned as plain "v…". A newer one is coloured green
    /// and followed by a translated warning in orange.
    /// </summary>
    public string VersionToRichString(Version vs)
    {
        if (GameMain.versionCache >= vs)
        {
            return "v" + vs.ToFullString();
        }
        return "<color=#00ff00ff>v" + vs.ToFullString() + "</color><color=#FF5202>" + "不被支持!".Translate() + "</color>";
    }

    /// <summary>
    /// Index 0 hides and unticks the sandbox option; any other index shows it.
    /// </summary>
    public void OnComboBoxClick()
    {
        if(goalLevelComboBox.CurItemIndex == 0)
        {
            loadSandboxGroup.SetActive(false);
            loadSandboxToggle.isOn = false;
        }
        else
        {
            loadSandboxGroup.SetActive(true);
        }
    }
}
