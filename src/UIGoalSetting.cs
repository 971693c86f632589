/*
 * Goal-level choice made before a new game: opening builds a game description from the configured
 * galaxy seed and hands the configured galaxy data to the galaxy selector, and each update copies
 * that description and the selected planet ids into the load-game window's parameters. Clicking
 * one of the three goal buttons stores the level and moves on through the load-game window. An
 * objective decision is kept in Data and shared by reference with every objective panel.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIGoalSetting : ManualBehaviour
{
    [SerializeField] public TranslucentImage trslBg;
    [SerializeField] public GameObject bgGroup;
    [SerializeField] public UIButton fullGoalButton;
    [SerializeField] public UIButton keyGoalButton;
    [SerializeField] public UIButton offGoalButton;

    [SerializeField] public UILoadGameWindow loadGameWindow;

    [SerializeField] public UIGalaxySelect galaxySelect;

    // Local Variable
    [NonSerialized] public GameDesc gameDesc;
    public EGoalLevel level;

    // One panel per objective, each showing the decision.
    public class ObjectiveSetting
    {
        public ObjectiveDecision Data;
    }

    [NonSerialized] public UIGoalSetting.ObjectiveSetting[] objectiveSettings = new UIGoalSetting.ObjectiveSetting[0];
    // The objectives decided on, as shown.
    [NonSerialized] public ObjectiveDecision Data;
    // The objective panel selected, -1 for none.
    [NonSerialized] public int SelectedIndex = -1;
    // Whether the decision shown has a name.
    [NonSerialized] public bool nameExist;

    public override void _OnCreate()
    {
        
    }

    public override void _OnDestroy()
    {
        
    }

    public override bool _OnInit()
    {
        return true;
    }

    public override void _OnFree()
    {
        
    }

    public override void _OnOpen()
    {
        // Rebuilt on every open from GameConfig's current seed, so a reopened window picks up a
        // changed seed.
        gameDesc = Configs.BuildGameDesc(GameConfig.gameDesc.galaxySeed, 64, 0);
        galaxySelect.directlyGalaxyData = GameConfig.galaxyData;
        SetBg();
    }

    public override void _OnClose()
    {
        
    }

    public override void _OnRegEvent()
    {
        fullGoalButton.onClick += OnGoalButtonClick;
        keyGoalButton.onClick += OnGoalButtonClick;
        offGoalButton.onClick += OnGoalButtonClick;
    }

    public override void _OnUnregEvent()
    {
        fullGoalButton.onClick -= OnGoalButtonClick;
        keyGoalButton.onClick -= OnGoalButtonClick;
        offGoalButton.onClick -= OnGoalButtonClick;
    }

    public override void _OnUpdate()
    {
        loadGameWindow.gameParam.gameDesc = gameDesc;
        // The as cast gives null when the selection is not an int array.
        loadGameWindow.gameParam.gameDesc.savedThemeIds = galaxySelect.selectedPlanetIdArray as int[];
    }

    public void SetOpeningGoalLevel(EGoalLevel openingLevel)
    {
        level = openingLevel;
    }

    public void SetBg()
    {
    }

    public void OnGoalButtonClick(int _data)
    {
        // The click data is cast straight to EGoalLevel, so each button's data value must be a
        // valid level.
        level = (EGoalLevel)_data;

        // The load-game window is closed, then its first button is triggered, and only then does
        // this window close.
        loadGameWindow._Close();
        loadGameWindow.OnButtonClick(0);

        this._Close();
    }

    public void OnQuitButtonClick()
    {
        UIRoot.instance.overlayCanvas._Close();
        UIRoot.instance.mainMenu.quitButton.OnPointerDown(null);

    }

    public void DeleteData()
    {
        Data = null;
        InitializePanels();
    }

    public void HideSelection()
    {
        SelectedIndex = -1;
    }

    /// <summary>
    /// Gives every non-null panel the same Data object; null slots are skipped, and after
    /// DeleteData every panel holds null.
    /// </summary>
    public void InitializePanels()
    {
        for (int i = 0; i < objectiveSettings.Length; i++)
        {
            if (objectiveSettings[i] != null)
            {
                objectiveSettings[i].Data = Data;
            }
        }
    }

    public void ResetByName(string name)
    {
        Data = new ObjectiveDecision { name = name };
        InitializePanels();
    }

    public void VerifyData()
    {
        // Ensures Data is never null afterwards, using a decision with an empty name.
        if (Data == null)
        {
            Data = new ObjectiveDecision { name = string.Empty };
        }
    }

    public void CalcNameExist()
    {
        // False when Data is null or its name is null or empty.
        nameExist = Data != null && !string.IsNullOrEmpty(Data.name);
    }

    public void CloseSettingWindow()
    {
        _Close();
    }
}
