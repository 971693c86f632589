/*
 * Drives the goal panel: on init it binds to the game data, and on open and every update it makes
 * one info entry per goal determinator of the running goal logic, then refreshes each entry's
 * name, widgets and visibility. Entries stay in goalInfoPool for the panel's whole life and are
 * freed and destroyed only in _OnFree. The state property and the speed, delay and padding fields
 * are read by the entries for their layout and animation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class UIGoalPanel : ManualBehaviour
{
    [SerializeField] public RectTransform rect;
    [SerializeField] public UIGoalGroupEntry uiGoalGroupEntryPrefab;
    [SerializeField] public UIGoalInfoEntry uiGoalInfoEntryPrefab;
    [SerializeField] public RectTransform groupContent;
    [SerializeField] public Image collapseExpandImage;
    [SerializeField] public UIButton collapseExpandButton;
    [SerializeField] public Image settingImage;
    [SerializeField] public UIButton settingButton;
    [SerializeField] public RectTransform headerRect;
    [SerializeField] public Text headerText;
    [SerializeField] public Text headerOffSignText;
    [SerializeField] public UIGoalDelLine delLine;
    [SerializeField] public Text hoverTip;
    [SerializeField] public RectTransform topSeqRect;
    [SerializeField] public RectTransform raycastBG;
    [SerializeField] public RectTransform raycastBGEdge;

    public RectTransform collapseExpandImageRt;
    public RectTransform collapseExpandButtonRect;

    public GameData gameData;
    public GoalSystem goalSystem;

    public EUIGoalPanelState stateOverwritten;
    public bool isUseOverwrittenState;

    public List<UIGoalGroupEntry> goalGroups;
    public List<UIGoalGroupEntry> goallGroupPool;
    /// <summary>
    /// Entries created by RefreshGoals, one per goal data object, found again by a linear scan on
    /// each refresh.
    /// </summary>
    public List<UIGoalInfoEntry> goalInfoPool;

    [NonSerialized] public float wantHeight;
    [NonSerialized] public float targetHeight;
    [NonSerialized] public float wantRelatePosX;
    [NonSerialized] public float targetRelatePosX;
    [NonSerialized] public float wantRelatePosY;
    [NonSerialized] public float targetRelatePosY;

    /// <summary>
    /// Set by _OnOpen and cleared by _OnClose; picks between Expand and Close when no overwritten
    /// state is in use.
    /// </summary>
    public bool show;
    public float _lerpFactorPos;
    public float collapseButtonWantPosX;
    public float collapseButtonTargetPosX;
    public float uiMiniLabSizeTemp;
    public bool isAnimation;
    public bool isEnteredUI;
    public bool isCurrentTickReset;
    public float entryEnterOrOutDelayTimer;

    [Header("动画参数")]
    [Range(1f, 30f)] public float bgExpandSpeed;
    [Range(1f, 30f)] public float bgCutSpeed;
    [Range(1f, 30f)] public float groupShowSpeed;
    [Range(1f, 30f)] public float groupOutSpeed;
    [Range(1f, 30f)] public float groupOrganizeSpeed;
    [Range(1f, 30f)] public float infoShowSpeed;
    [Range(1f, 30f)] public float infoOutSpeed;
    [Range(1f, 30f)] public float infoOrganizeSpeed;
    [Range(1f, 30f)] public float collapseSpeed;
    [Range(1f, 30f)] public float expandSpeed;
    [Range(1f, 30f)] public float dotCollapseSpeed;
    [Range(1f, 30f)] public float tickSpeed;
    [Range(1f, 30f)] public float delLineSpeed;
    /// <summary>
    /// toDelLineDelay plus groupCompletedOutDelay is how long a completed goal stays visible,
    /// measured by the entry's timer.
    /// </summary>
    public float toDelLineDelay;
    public float groupCompletedOutDelay;
    public float groupEnterOutColdDown;

    [Header("位置参数 如果改了排版 需要重新调整")]
    public int infoCloseX;
    public int infoShowX;
    public int groupCloseX;
    public int groupShowX;
    public int groupTopOffset;
    public int groupBottomOffset;
    public int groupPadding;
    public int infoPadding;
    public float collapsePosX;
    public float expandPosX;
    public float minilabUIExistPosYOffset;
    public float minilabUIHidePosY;
    public float inTechTreeMinilabUIHidePosY;
    public float delLineWidthExtend;
    public int collapseButtonCollapsePosX;
    public int collapseButtonExpandPosX;
    public int collapseButtonExpandButtonWidth;
    public int collapseButtonCollapseButtonWidth;
    public Color pointerInUISkipImageColor;
    public Color pointerInUISettingImageColor;
    public Color pointerInUICollapseImageColor;

    [Header("完成时的动画")]
    public Color tickColor;
    public Color tickTextColor;
    public float tickStartScale;
    [NonSerialized] public Color collapseNormalColor;
    public Color normalHeaderTextColor;
    public Color normalHeaderOffSignTextColor;
    public Color normalInfoTextColor;

    /// <summary>
    /// Example: with isUseOverwrittenState false and the panel open this is Expand; once closed it
    /// is Close, whatever stateOverwritten holds.
    /// </summary>
    public EUIGoalPanelState state
    {
        get
        {
            if (isUseOverwrittenState)
            {
                return stateOverwritten;
            }
            return show ? EUIGoalPanelState.Expand : EUIGoalPanelState.Close;
        }
    }

    /// <summary>
    /// Each link is checked in turn so a missing game logic or goal logic yields false instead of a
    /// null access; entries use it to enable their ignore button.
    /// </summary>
    public bool CheckGoalLogicActive()
    {
        return gameData != null && gameData.gameLogic != null && gameData.gameLogic.goalLogic != null;
    }

    /// <summary>
    /// Falls back to GameMain.data when the init data is not GameData; init fails when neither
    /// gives game data. An existing pool is kept.
    /// </summary>
    public override bool _OnInit()
    {
        gameData = (data as GameData) ?? GameMain.data;
        goalSystem = (gameData != null) ? gameData.goalSystem : null;
        goalInfoPool = goalInfoPool ?? new List<UIGoalInfoEntry>();
        return gameData != null;
    }

    public override void _OnFree()
    {
        // Each entry is freed before its object is destroyed, so its own cleanup runs first.
        for (int i = 0; i < goalInfoPool.Count; i++)
        {
            goalInfoPool[i]._Free();
            Destroy(goalInfoPool[i].gameObject);
        }
        goalInfoPool.Clear();
        gameData = null;
        goalSystem = null;
    }

    public override void _OnOpen()
    {
        show = true;
        RefreshGoals();
    }

    public override void _OnClose()
    {
        show = false;
    }

    public override void _OnUpdate()
    {
        RefreshGoals();
    }

    // Each goal of the game's goal logic has an info entry that names it and ticks it once complete.
    public void RefreshGoals()
    {
        if (!CheckGoalLogicActive())
        {
            return;
        }
        foreach (GoalDeterminator determinator in gameData.gameLogic.goalLogic.determinators.Values)
        {
            // Matches by goalData reference, so a determinator whose goal already has an entry
            // gets no second one.
            if (goalInfoPool.Exists((UIGoalInfoEntry e) => e.goalData == determinator.goalData))
            {
                continue;
            }
            UIGoalInfoEntry entry = Instantiate(uiGoalInfoEntryPrefab, groupContent);
            entry.uiGoalPanel = this;
            entry.goalData = determinator.goalData;
            // The list is assigned before _Create because the entry's free step clears it.
            entry.delLines = new List<UIGoalDelLine>();
            // Create, init and open run in this order so the entry's text generator exists before
            // it first lays out the name.
            entry._Create();
            entry._Init(entry.goalData);
            entry._Open();
            goalInfoPool.Add(entry);
        }
        // An ignored goal is not shown; a complete one is ticked, then goes out once the delays have passed,
        // and the goals still under way show.
        for (int i = 0; i < goalInfoPool.Count; i++)
        {
            UIGoalInfoEntry entry = goalInfoPool[i];
            // The name is pushed every frame; the entry regenerates its layout only when this
            // differs from its cache.
            entry.nameText.text = entry.goalData.name;
            entry.DetermineTransform();
            entry._Update();
            if (entry.goalData.isCompleted)
            {
                entry.toDelLineDelayTimer += Time.deltaTime;
            }
            // Example: with toDelLineDelay 0.5 and groupCompletedOutDelay 1, a completed goal
            // hides once its timer passes 1.5 seconds; an ignored goal is always hidden.
            bool shown = !entry.goalData.isIgnored && !(entry.goalData.isCompleted && entry.toDelLineDelayTimer > toDelLineDelay + groupCompletedOutDelay);
            // SetActive is called only when visibility changes.
            if (entry.gameObject.activeSelf != shown)
            {
                entry.gameObject.SetActive(shown);
            }
        }
    }
}
