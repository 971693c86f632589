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
        level = (EGoalLevel)_data;

        loadGameWindow._Close();
        loadGameWindow.OnButtonClick(0);

        this._Close();
    }

    public void OnQuitButtonClick()
    {
        UIRoot.instance.overlayCanvas._Close();
        UIRoot.instance.mainMenu.quitButton.OnPointerDown(null);

    }

    public void CloseSettingWindow()
    {
        _Close();
    }
}
