/*
 * Drives the tutorial flow. UITutorialManager holds one UITutorial per tutorial proto and tracks
 * the running tutorial (currentIndex) and the offered one (suggestIndex), where -1 means none. Its
 * buttons start, cancel, abort and finish tutorials, and after such changes it tells
 * UITutorialWindow. DetermineTutorial pops tutorial tips through UITutorialTip for the building
 * windows open under the game's window root. UITutorialStep is a base for one step of a tutorial:
 * each OnUpdate runs FailCheck first and runs PassCheck only when the step did not fail.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GALRIDOR;

public class UITutorialManager : ManualBehaviour
{
    /// <summary>
    /// Indexed by currentIndex and suggestIndex; when the array is built here, each tutorial's
    /// index field equals its position.
    /// </summary>
    public UITutorial[] tutorials;

    public int currentIndex;
    public int suggestIndex;

    [SerializeField] public RectTransform suggestGroup;
    [SerializeField] public Image suggestIcon;
    [SerializeField] public Text suggestText;
    [SerializeField] public UIButton suggestStartButton;
    [SerializeField] public UIButton suggestCancelButton;
    [SerializeField] public UIButton tutorialAbortButton;
    [SerializeField] public UIButton tutorialDoneButton;
    [SerializeField] public Text completeText;

    public const int TU_BASIC_OP = 1;

    public static UITutorialManager instance;

    /// <summary>
    /// Null for any index outside the array, which includes -1.
    /// </summary>
    public UITutorial currentTutorial
    {
        get
        {
            if (currentIndex >= 0 && currentIndex < tutorials.Length)
            {
                return tutorials[currentIndex];
            }
            return null;
        }
    }

    /// <summary>
    /// Null for any index outside the array, which includes the -1 that BeginTutorial and the
    /// cancel button leave.
    /// </summary>
    public UITutorial suggestTutorial
    {
        get
        {
            if (suggestIndex >= 0 && suggestIndex < tutorials.Length)
            {
                return tutorials[suggestIndex];
            }
            return null;
        }
    }

    public override void _OnCreate()
    {
        instance = this;
        // The array is built only when none was assigned in the inspector.
        if (tutorials.Length == 0)
        {
            // One tutorial for each of the set's, the blank one aside; each is opened in the list by itself.
            System.Collections.Generic.List<UITutorial> list = new System.Collections.Generic.List<UITutorial>();
            foreach (TutorialProto proto in LDB.tutorials.dataArray)
            {
                if (proto.ID == TutorialProto.NULL)
                {
                    continue;
                }
                UITutorial tutorial = new GameObject("tutorial-" + proto.ID).AddComponent<UITutorial>();
                tutorial.transform.SetParent(transform, false);
                tutorial.tutorialProto = proto;
                tutorial.tutorialName = proto.Name;
                // list.Count before the Add is the entry's position in the array that ToArray
                // makes.
                tutorial.index = list.Count;
                tutorial.mainline = true;
                // Each tutorial lists itself as its only pre-tutorial, so the rootActive worked
                // out in UITutorialWindow depends on its own ID in the history.
                tutorial.preTutorials = new UITutorial[] { tutorial };
                tutorial._Create();
                list.Add(tutorial);
            }
            tutorials = list.ToArray();
        }
    }

    public override void _OnDestroy()
    {

    }

    public override bool _OnInit()
    {
        return true;
    }

    /// <summary>
    /// Registration and unregistration must stay symmetric, so a change to one needs the same
    /// change to the other.
    /// </summary>
    public override void _OnRegEvent()
    {
        suggestStartButton.onClick += OnSuggestStartButtonClick;
        suggestCancelButton.onClick += OnSuggestCancelButtonClick;
        tutorialAbortButton.onClick += OnTutorialAbortClick;
        tutorialDoneButton.onClick += OnTutorialDoneClick;
    }

    public override void _OnUnregEvent()
    {
        suggestStartButton.onClick -= OnSuggestStartButtonClick;
        suggestCancelButton.onClick -= OnSuggestCancelButtonClick;
        tutorialAbortButton.onClick -= OnTutorialAbortClick;
        tutorialDoneButton.onClick -= OnTutorialDoneClick;
    }

    public override void _OnFree()
    {

    }

    /// <summary>
    /// Sets the state of all four buttons to false when the manager closes.
    /// </summary>
    public override void _OnClose()
    {
        suggestStartButton.SetButtonState(false);
        suggestCancelButton.SetButtonState(false);
        tutorialAbortButton.SetButtonState(false);
        tutorialDoneButton.SetButtonState(false);
    }

    /// <summary>
    /// Does nothing when index is already current. Otherwise it ends the active current tutorial
    /// and then ends the suggested one, when index is below 0 or the suggestion is active. It then
    /// switches currentIndex, clears the suggestion and begins the new tutorial if it is in range.
    /// For example, BeginTutorial(-1) ends the running tutorial and leaves none current.
    /// </summary>
    public void BeginTutorial(int index)
    {
        if (index != currentIndex)
        {
            int currentIndexBackup = currentIndex;
            if (currentTutorial != null && currentTutorial.active)
            {
                currentTutorial.EndTutorial();
            }
            
            if (suggestTutorial != null && (index < 0 || suggestTutorial.active))
            {
                suggestTutorial.EndTutorial();
            }

            currentIndex = index;
            // The suggestion is cleared after the checks above read it through suggestTutorial.
            suggestIndex = -1;
            if (index >= 0 && index < tutorials.Length)
            {
                tutorials[index].BeginTutorial();
            }

            if (index != currentIndexBackup && UITutorialWindow.instance != null)
            {
                UITutorialWindow.instance.OnTutorialChange();
            }
        }
    }

    /// <summary>
    /// Ends the current tutorial but keeps currentIndex, so currentTutorial still returns it
    /// afterwards.
    /// </summary>
    public void CloseCurrentTutorial()
    {
        if (currentIndex >= 0 && currentIndex < tutorials.Length)
        {
            currentTutorial.EndTutorial();
            if (UITutorialWindow.instance != null)
            {
                UITutorialWindow.instance.OnTutorialChange();
            }
        }
    }

    /// <summary>
    /// The index is stored even while a tutorial runs, but the suggestion group stays hidden then.
    /// Otherwise an in-range index fills the icon and text and shows the group, and -1 or any other
    /// out-of-range index hides it.
    /// </summary>
    public void SuggestTutorial(int index)
    {
        suggestIndex = index;
        if (currentTutorial != null && currentTutorial.active)
        {
            suggestGroup.gameObject.SetActive(false);
        }
        else
        {
            if (index >= 0 && index < tutorials.Length)
            {
                UITutorial suggestTutorial = tutorials[index];
                suggestIcon.sprite = suggestTutorial.guideWindowSprite;
                
                // A non-empty override name replaces the tutorial's own name in the suggestion
                // text.
                if (suggestTutorial.overrideNameText == null || suggestTutorial.overrideNameText == "")
                {
                    suggestText.text = string.Concat("点击开始".Translate(), suggestTutorial.tutorialName.Translate());
                }
                else
                {
                    suggestText.text = string.Concat("点击开始".Translate(), suggestTutorial.overrideNameText.Translate());
                }
                suggestGroup.gameObject.SetActive(true);
            }
            else
            {
                suggestGroup.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// While the current tutorial's glideAg is open, its state is left untouched. Otherwise a
    /// completed tutorial shows the completion text, and an unfinished one hides that text and lets
    /// DetermineStep move through its steps. The abort button is shown only while a current
    /// tutorial is active.
    /// </summary>
    public override void _OnUpdate()
    {
        if (currentIndex >= 0 && currentIndex < tutorials.Length)
        {
            if (currentTutorial.isCompleted && !currentTutorial.glideAg.isOpened)
            {
                completeText.enabled = true;
                
            }
            else if (!currentTutorial.glideAg.isOpened)
            {
                completeText.enabled = false;
                currentTutorial.DetermineStep();
            }
        }

        if (currentIndex >= 0 && currentTutorial.active)
        {
            tutorialAbortButton.gameObject.SetActive(true);
        }
        else
        {
            tutorialAbortButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// For each window type found under the game's window root, pops one tip with a fixed tutorial
    /// id and function id. It passes that window's translator overrideText as the tip's text. The
    /// station window gets a second tip while its star info group is shown. PopupTutorialTip skips
    /// any pair already on screen, so calling this again adds no duplicates.
    /// </summary>
    public void DetermineTutorial()
    {
        RectTransform windowRect = UIRoot.instance.uiGame.windowTrans;

        UIStationWindow uiStationWindow = windowRect.GetComponentInChildren<UIStationWindow>();
        if (uiStationWindow != null)
        {
            UITutorialTip.instance.PopupTutorialTip(3003, 100, 0, ref uiStationWindow.translator.overrideText, false);
            if (uiStationWindow.starInfoGroup.gameObject.activeSelf)
            {
                UITutorialTip.instance.PopupTutorialTip(3003, 102, 0, ref uiStationWindow.translator.overrideText, false);
            }
        }

        UIBuildingWindow uiBuildWindow = windowRect.GetComponentInChildren<UIBuildingWindow>();
        if (uiBuildWindow != null)
        {
            UITutorialTip.instance.PopupTutorialTip(3003, 102, 0, ref uiBuildWindow.translator.overrideText, false);
        }

        UIInserterWindow uiInserterWindow = windowRect.GetComponentInChildren<UIInserterWindow>();
        if (uiInserterWindow != null)
        {
            UITutorialTip.instance.PopupTutorialTip(1005, 10, 0, ref uiInserterWindow.translator.overrideText, false);
        }

        UITankWindow uiTankWindow = windowRect.GetComponentInChildren<UITankWindow>();
        if (uiTankWindow != null)
        {
            UITutorialTip.instance.PopupTutorialTip(1006, -1, 0, ref uiTankWindow.translator.overrideText, false);
        }

        UIUniversalWindow uiUniversalWindow = windowRect.GetComponentInChildren<UIUniversalWindow>();
        // Only a universal window set up as a lab window gets a tip.
        if (uiUniversalWindow != null && uiUniversalWindow.isLabWindow)
        {
            UITutorialTip.instance.PopupTutorialTip(4007, -1, 0, ref uiUniversalWindow.translator.overrideText, false);
        }


        UIBeltWindow uiBeltWindow = windowRect.GetComponentInChildren<UIBeltWindow>();
        if (uiBeltWindow != null)
        {
            UITutorialTip.instance.PopupTutorialTip(3008, -1, 0, ref uiBeltWindow.translator.overrideText, false);
        }

        UISplitterWindow uiSplitterWindow = windowRect.GetComponentInChildren<UISplitterWindow>();
        if (uiSplitterWindow != null)
        {
            UITutorialTip.instance.PopupTutorialTip(2006, -1, 0, ref uiSplitterWindow.translator.overrideText, false);
        }

        UIMonitorWindow uiMonitorWindow = windowRect.GetComponentInChildren<UIMonitorWindow>();
        if (uiMonitorWindow != null)
        {
            UITutorialTip.instance.PopupTutorialTip(3009, -1, 0, ref uiMonitorWindow.translator.overrideText, false);
        }

        UIStorageWindow uiStorageWindow = windowRect.GetComponentInChildren<UIStorageWindow>();
        if (uiStorageWindow != null)
        {
            UITutorialTip.instance.PopupTutorialTip(1007, -1, 0, ref uiStorageWindow.translator.overrideText, false);
        }

        UISignalTowerWindow uiSignalTowerWindow = windowRect.GetComponentInChildren<UISignalTowerWindow>();
        if (uiSignalTowerWindow != null)
        {
            UITutorialTip.instance.PopupTutorialTip(3010, -1, 0, ref uiSignalTowerWindow.translator.overrideText, false);
        }

        UIReceiverWindow uiReceiverWindow = windowRect.GetComponentInChildren<UIReceiverWindow>();
        if (uiReceiverWindow != null)
        {
            UITutorialTip.instance.PopupTutorialTip(4015, -1, 0, ref uiReceiverWindow.translator.overrideText, false);
        }

        UIAccumulatorWindow uiAccumulatorWindow = windowRect.GetComponentInChildren<UIAccumulatorWindow>();
        if (uiAccumulatorWindow != null)
        {
            UITutorialTip.instance.PopupTutorialTip(4012, -1, 0, ref uiAccumulatorWindow.translator.overrideText, false);
        }
    }

    /// <summary>
    /// BeginTutorial receives suggestIndex before it clears it. The tips for the windows already
    /// open are then popped for the new tutorial.
    /// </summary>
    public void OnSuggestStartButtonClick(int arg)
    {
        BeginTutorial(suggestIndex);
        DetermineTutorial();
    }

    /// <summary>
    /// -1 clears the suggestion and hides the suggestion group.
    /// </summary>
    public void OnSuggestCancelButtonClick(int arg)
    {
        SuggestTutorial(-1);
    }

    /// <summary>
    /// Ends the current tutorial in range and keeps currentIndex, the same way CloseCurrentTutorial
    /// does.
    /// </summary>
    public void OnTutorialAbortClick(int arg)
    {
        if (currentIndex >= 0 && currentIndex < tutorials.Length)
        {
            tutorials[currentIndex].EndTutorial();
            if (UITutorialWindow.instance != null)
            {
                UITutorialWindow.instance.OnTutorialChange();
            }
        }
    }

    /// <summary>
    /// Only tutorials marked onlyMainline are ended here; every tutorial glides away. This reads
    /// currentTutorial with no null check, so a tutorial must be current.
    /// </summary>
    public void OnTutorialDoneClick(int arg)
    {
        if (currentTutorial.onlyMainline)
        {
            currentTutorial.EndTutorial();
        }
        currentTutorial.GlideAway();
        if (UITutorialWindow.instance != null)
        {
            UITutorialWindow.instance.OnTutorialChange();
        }
    }
}

/// <summary>
/// Progress fields and a fail index for subclasses; the base class does not read them.
/// </summary>
public abstract class UITutorialStep : MonoBehaviour
{
    public UITutorial tutorial;

    public int progress;
    public int progressMax;
    public int failIndex;

    public virtual void OnBegin()
    {

    }
    public virtual void OnPass(int passCode)
    {

    }
    public virtual void OnFail()
    {

    }
    public virtual bool FailCheck()
    {
        return false;
    }
    /// <summary>
    /// A failing step calls OnFail and is not checked for a pass in that frame. Any pass code other
    /// than -1 goes to OnPass; for example, a PassCheck that returns 2 calls OnPass(2). With the
    /// base checks, a step never fails and never passes.
    /// </summary>
    public virtual void OnUpdate()
    {
        if (FailCheck())
        {
            OnFail();
        }
        else
        {
            int passCode = PassCheck();
            if (passCode != -1)
            {
                OnPass(passCode);
            }
        }
    }
    public virtual int PassCheck()
    {
        return -1;
    }
}
