/*
 * Keeps one goal's name laid out by a cached TextGenerator so the row height can be read without
 * regenerating text every frame, and runs the strike-through lines drawn when the goal is
 * completed or ignored. UIGoalPanel creates each entry, assigns uiGoalPanel, goalData and
 * delLines, then opens it and updates it every frame; the name is laid out again only when its
 * text or generation settings change. The layout properties turn the cached lines and characters
 * into a height, DetermineDelLineTransform places the lines along a chained path, and
 * DetermineDelLinesAnimation fades them and releases them once the last one reaches its target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Store some original goal's infomation to reduce the generator workload
/// </summary>

#region UIGoalInfoEntry
public class UIGoalInfoEntry : ManualBehaviour
{
    #region Component
    /// <summary>
    /// Row transform; height and relatedPosX/Y read and write its size and anchored position, and
    /// its size is the layout box used for the name text.
    /// </summary>
    [SerializeField] public RectTransform rect;

    [SerializeField] public UIGoalPanel uiGoalPanel;
    
    /// <summary>
    /// Shown only while isAnimation is set (see DetermineTransform), and switched back on when the
    /// strike-through lines finish.
    /// </summary>
    [SerializeField] public Image manualIgnoreImage;

    [SerializeField] public UIButton manualIgnoreButton;
    
    [SerializeField] public Image bgImage;

    [SerializeField] public Text nameText;

    [SerializeField] public Image dotImage;
    
    [SerializeField] public Image checkImage;
    
    [SerializeField] public UIGoalDelLine delLinePrefab;
    
    [SerializeField] public Animation anim;

    [NonSerialized] public UIGoalGroupEntry parentEntry;
    #endregion

    #region Animat
    [NonSerialized] public bool needSetStartPos;
    [NonSerialized] public bool isAnimation;
    #endregion

    #region  Runtime
    public GoalData goalData;
    
    [NonSerialized] public float relatedWantPosX;

    [NonSerialized] public float targetPosX;
    
    [NonSerialized] public float relatedWantPosY;

    [NonSerialized] public float targetPosY;

    public TextGenerator textGenerator;
    
    public TextGenerationSettings textGenerationSettings;

    /// <summary>
    /// Settings that linesCache and charactersCache were built with; comparing them to freshly read
    /// settings detects a resize or font change.
    /// </summary>
    public TextGenerationSettings textGenerationSettingsCache;
    
    public string nameCache = string.Empty;

    /// <summary>
    /// Null until the first generation and again after _OnFree; textRectHeight treats null or empty
    /// as not laid out.
    /// </summary>
    public IList<UILineInfo> linesCache = null;

    public IList<UICharInfo> charactersCache = null;

    public List<UIGoalDelLine> delLines;

    [NonSerialized] public AnimationState animState;
    
    [NonSerialized] public float animTime;

    /// <summary>
    /// The panel adds deltaTime to this while the goal is completed, and DetermineDelLinesAnimation
    /// subtracts from it and waits while it is positive.
    /// </summary>
    public float toDelLineDelayTimer;
    #endregion

    #region Path Transform
    public int protoId => goalData.goalTrunkData.proto.ID;

    /// <summary>
    /// The setter keeps the current width and changes only the height.
    /// </summary>
    public float height
    {
        get
        {
            return rect.rect.height;
        }
        set
        {
            rect.sizeDelta = new Vector2(rect.rect.width, value);
        }
    }

    /// <summary>
    /// Example: two counted lines of height 20 and infoPadding 8 give 48; with no cached text,
    /// textRectHeight is -1, giving infoPadding - 1.
    /// </summary>
    public float targetHeight
    {
        get
        {
            return this.textRectHeight + uiGoalPanel.infoPadding;
        }
    }

    public float relatedPosX
    {
        get
        {
            return rect.anchoredPosition.x;
        }
        set
        {
            rect.anchoredPosition = new Vector2(value, rect.anchoredPosition.y);
        }
    }

    public float relatedPosY
    {
        get
        {
            return rect.anchoredPosition.y;
        }
        set
        {
            rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, value);
        }
    }

    /// <summary>
    /// Counts each '\n' not followed by the character code 0x25eb, plus each 0x25ef, as one line;
    /// with no counted line it uses one. Example: two such '\n' with a first line height of 18
    /// gives 36. Only these characters add lines, and every line is taken to be as tall as the
    /// first.
    /// </summary>
    public float textRectHeight
    {
        get
        {
            // Report an error if the rendered texts are invalid 
            if (null == linesCache || linesCache.Count == 0 || null == charactersCache || charactersCache.Count == 0)
            {
                return -1.0f;
            }
            // Respoonses an valid value
            else
            {
                int lineProduceNum = 0;
                for (int i = 0; i < charactersCache.Count; i++)
                {
                    // The i + 1 bound is checked before reading the next character, so a '\n' in
                    // the last position still counts.
                    if ('\n' == charactersCache[i].charValue && (i + 1 >= charactersCache.Count || 0x25eb != charactersCache[i + 1].charValue))
                    {
                        lineProduceNum += 1;
                    }
                    else if (0x25ef == charactersCache[i].charValue)
                    {
                        lineProduceNum += 1;
                    }
                }
                return (lineProduceNum == 0 ? 1 : lineProduceNum) * linesCache[0].height;
            }
        }
    }

    
    #endregion

    #region UI Process
    // The entry starts from its place and animation.
    public void Reset()
    {
        needSetStartPos = true;
        isAnimation = false;
        animTime = 0.0f;
        toDelLineDelayTimer = 0.0f;
    }

    /// <summary>
    /// The settings are read at the current rect size; the cache starts equal to them, so the first
    /// update regenerates only if the name differs from the cached one.
    /// </summary>
    public override void _OnCreate()
    {
        textGenerator = new TextGenerator();
        textGenerationSettings = nameText.GetGenerationSettings(rect.rect.size);
        textGenerationSettingsCache = textGenerationSettings;
    }

    public override void _OnDestroy()
    {
    }

    public override bool _OnInit()
    {
        Reset();
        return true;
    }

    /// <summary>
    /// Returns the entry to a blank state for reuse; delLines must already be assigned, which the
    /// panel does before creating the entry.
    /// </summary>
    public override void _OnFree()
    {
        parentEntry = null;
        needSetStartPos = false;
        isAnimation = false;
        goalData = null;
        relatedWantPosX = 0.0f;
        targetPosX = 0.0f;
        relatedWantPosY = 0.0f;
        targetPosY = 0.0f;
        textGenerator.Invalidate();
        nameCache = string.Empty;
        linesCache = null;
        charactersCache = null;
        delLines.Clear();
        animState = null;
        animTime = 0.0f;
        toDelLineDelayTimer = 0.0f;
    }

    public override void _OnRegEvent()
    {
        manualIgnoreButton.onClick += OnClickIgnoreButton;
    }

    public override void _OnUnregEvent()
    {
        manualIgnoreButton.onClick -= OnClickIgnoreButton;
    }

    /// <summary>
    /// Lays out the name at once so height values are valid on the first frame after opening.
    /// </summary>
    public override void _OnOpen()
    {
        UpdateTextGeneration();
        anim.enabled = true;
    }

    public override void _OnClose() 
    {
        anim.enabled = false;
    }

    public override void _OnUpdate()
    {
        UpdateTextGeneration();
    }
    #endregion

    #region UI Event
    /// <summary>
    /// For a completed goal the click toggles the manual ignore flag; otherwise it passes the
    /// current ignore flag to SetActive.
    /// </summary>
    public void OnClickIgnoreButton(int data)
    {
        if (goalData.isCompleted)
        {
            goalData.goalLogicSystem.SetManualIgnore(goalData, !goalData.isManualIgnore);
        }
        else
        {
            goalData.goalLogicSystem.SetActive(goalData, goalData.isManualIgnore);
        }
    }

    public void OnPointerEnter()
    {
        
    }

    public void OnPointerExit()
    {
        
    }
    #endregion

    #region Logic Process
    /// <summary>
    /// Reads settings fresh on each call and repopulates only when the name or the settings differ
    /// from the cache, so an unchanged row costs one settings comparison per frame.
    /// </summary>
    public void UpdateTextGeneration()
    {
        string content = goalData.name;

        TextGenerationSettings trackSettings = nameText.GetGenerationSettings(rect.rect.size);
        // Best fit is switched off before the comparison, so the cached and freshly read settings
        // agree on this flag and the layout has a fixed font size.
        trackSettings.resizeTextForBestFit = false;

        // logic process
        if (nameCache != content || !textGenerationSettingsCache.Equals(trackSettings))
        {
            // Invalidate forces Populate to redo the layout instead of keeping the previous
            // result.
            textGenerator.Invalidate();
            textGenerationSettingsCache = trackSettings;
            textGenerator.Populate(content, textGenerationSettingsCache);
            nameCache = content;
            linesCache = textGenerator.lines;
            charactersCache = textGenerator.characters;
        }
    }

    /// <summary>
    /// Syncs widgets to state: the marker follows isAnimation, the button is clickable only while
    /// the game's goal logic exists, and the check mark follows completion.
    /// </summary>
    public void DetermineTransform()
    {
        // simple ugi update
        manualIgnoreImage.gameObject.SetActive(isAnimation);

        // button process
        manualIgnoreButton.button.enabled = uiGoalPanel.CheckGoalLogicActive();

        // widget process
        checkImage.gameObject.SetActive(goalData.isCompleted);
    }

    /// <summary>
    /// Chains the lines so each starts where the previous one ends, stretched by a fraction of its
    /// target. Example: with three lines the fractions are 0, 0.5 and 1; with one line it is 1; in
    /// Collapse all are 0 and the lines are transparent.
    /// </summary>
    public void DetermineDelLineTransform()
    {
        int delLineCount = delLines.Count;
        Vector2 startTPoint = delLineCount <= 0 ? new Vector2(0, 0) : delLines[0].endTPoint;
        for (int i = 0; i < delLineCount; i++)
        {
            float percent = uiGoalPanel.state == EUIGoalPanelState.Collapse ? 0 : (delLineCount > 1 ? ((float)i / (delLineCount - 1)) : 1);

            delLines[i].rect.anchoredPosition = Vector2.Lerp(startTPoint, delLines[i].targetRect.anchoredPosition, percent);
            delLines[i].satrtTPoint = delLines[i].rect.anchoredPosition;
            delLines[i].endTPoint = Vector2.Lerp(startTPoint, delLines[i].targetRect.anchoredPosition + delLines[i].delLinePos, percent);
            delLines[i].rect.sizeDelta = Vector2.Lerp(new Vector2(0, 0), delLines[i].targetRect.sizeDelta, percent);
            
            delLines[i].width = delLines[i].targetRect.sizeDelta.x;
            delLines[i].height = delLines[i].targetRect.sizeDelta.y;
            
            delLines[i].color = uiGoalPanel.state == EUIGoalPanelState.Collapse ? new Color(1, 1, 1, 0) : Color.white;

            startTPoint = delLines[i].endTPoint;
        }
    }

    /// <summary>
    /// Returns true when there are no lines or the lines have just finished and been released, and
    /// false while the delay runs or the animation continues.
    /// </summary>
    public bool DetermineDelLinesAnimation()
    {
        // animation
        // 此线段为 完成时 或 忽略时 的动画效果

        int delLineCount = delLines.Count;
        if (delLineCount > 0)
        {
            // 执行线段动画后马上退出展示那一帧 忽略该线程更新
            if (toDelLineDelayTimer > 0)
            {
                toDelLineDelayTimer -= Time.deltaTime;
                return false;
            }

            if (goalData.isCompleted)
            {
                for (int i = 0; i < delLineCount; i++)
                {
                    delLines[i].gameObject.SetActive(true);
                    delLines[i].lifeTimer -= Time.deltaTime * uiGoalPanel.delLineSpeed;
                    // Later lines fade more. Example: lifeTimer 1, delLineSpeed 10, i = 2 gives
                    // alpha (1 - 0.4) / 1 = 0.6.
                    delLines[i].color = new Color(1, 1, 1, (delLines[i].lifeTimer - (i * uiGoalPanel.delLineSpeed * 0.02f)) / delLines[i].lifeTimer);
                }
            }
            else if (goalData.isManualIgnore)
            {
                // An ignored goal animates only its last line.
                delLines[delLineCount - 1].gameObject.SetActive(true);
                delLines[delLineCount - 1].lifeTimer -= Time.deltaTime * uiGoalPanel.delLineSpeed;
                delLines[delLineCount - 1].color = new Color(1, 1, 1, (delLines[delLineCount - 1].lifeTimer - ((delLineCount - 1) * uiGoalPanel.delLineSpeed * 0.02f)) / delLines[delLineCount - 1].lifeTimer);
            }

            // 如果此线段已到达目标点 则视为该线段已完成动画
            if (delLines[delLineCount - 1].targetRect.anchoredPosition == delLines[delLineCount - 1].endTPoint)
            {
                for (int i = 0; i < delLineCount; i++)
                {
                    delLines[i].gameObject.SetActive(false);
                    delLines[i].free = true;
                    // Each line is marked free and detached back to its pool before the list is
                    // cleared, so nothing still references it.
                    delLines[i].UntieGameObjectFromPool();
                }
                delLines.Clear();

                manualIgnoreImage.gameObject.SetActive(true);
                rect.gameObject.SetActive(true);

                return true;
            }
            return false;
        }
        return true;
    }

    #endregion

}
#endregion
