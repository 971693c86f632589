/*
 * The tutorial window shows one TutorialProto at a time, with a title, two description texts and
 * an optional video. It lists the mainline tutorials whose pre-tutorials pass the history check.
 * Setting tutorialId unloads the window, selects the proto and loads it. Unless ignoreLock is set,
 * as in _OnOpen, Load waits until the window is active and readTime has reached 1 second.
 * event_lock decides whether showing a tutorial marks it finished in history and whether Validate
 * moves the running tutorial on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GALRIDOR;
using UnityEngine.Video;

public partial class UITutorialWindow : ManualBehaviour
{
    [SerializeField] public UITutorialTip desktopTips;

    [SerializeField] public UIListView entryList;

    [SerializeField] public RectTransform contentRect;
    [SerializeField] public GameObject contentGroup;
    [SerializeField] public Text titleText;
    [SerializeField] public Text preText;
    [SerializeField] public Text postText;

    [SerializeField] public Camera videoClearCamera;
    [SerializeField] public RawImage videoImage;
    [SerializeField] public VideoPlayer videoPlayer;

    /// <summary>
    /// Seconds since the window opened or an entry reset it; the tips read it too.
    /// </summary>
    public float readTime;

    public TutorialProto tutorialProto;
    public GameHistoryData history;

    /// <summary>
    /// Set while a tutorial is chosen by the flow rather than by the user; Determine and list
    /// selection clear it.
    /// </summary>
    public bool event_lock;

    public static UITutorialWindow instance;

    // The name shown in the window's title.
    public string title
    {
        get
        {
            return titleText.text;
        }
        set
        {
            titleText.text = value;
        }
    }

    // The time a frame of the window takes while it is not open.
    public float deltaTime
    {
        get
        {
            return Time.unscaledDeltaTime;
        }
    }

    /// <summary>
    /// Forwards to the static Localization event, so a handler stays attached until _OnUnregEvent
    /// removes it.
    /// </summary>
    public event Localization.LanguageChange onLanguageChange
    {
        add
        {
            Localization.onLanguageChange += value;
        }
        remove
        {
            Localization.onLanguageChange -= value;
        }
    }

    /// <summary>
    /// Reads 0 when no proto is loaded. Setting a different id unloads, selects the proto, sets the
    /// title and tries Load; setting the same id does nothing.
    /// </summary>
    public int tutorialId
    {
        get
        {
            if (tutorialProto != null)
            {
                return tutorialProto.ID;
            }
            return 0;
        }
        set
        {
            if (tutorialProto == null || tutorialProto.ID != value)
            {
                Unload();
                title = (tutorialProto = LDB.tutorials.Select(value)).GetName();
                Load();
            }
        }
    }

    /// <summary>
    /// Does nothing without a proto. Without event_lock, the shown proto is marked finished in the
    /// history bitfield. The list's label is set to the current tutorial's name, or its override
    /// name when that is non-empty. rootActive is then worked out again for every UITutorial from
    /// its pre-tutorials.
    /// </summary>
    public void OnTutorialChange()
    {
        if (tutorialProto != null)
        {
            string tutorialName = null;
            if (UITutorialManager.instance.currentTutorial != null)
            {
                tutorialName = UITutorialManager.instance.currentTutorial.tutorialName;
                if (UITutorialManager.instance.currentTutorial.overrideNameText != null &&
                UITutorialManager.instance.currentTutorial.overrideNameText != "")
                {
                    tutorialName = UITutorialManager.instance.currentTutorial.overrideNameText;
                }
            }
            if (!event_lock)
            {
                GameHistoryData.TutorialIdToIndex(tutorialProto.ID, out int index, out int bit);
                // An index past the array is skipped, so an id out of range leaves the history
                // unchanged.
                if (index < history.finishedTutorials.Length)
                {
                    // The bit is ORed into its byte; for example, bit 3 sets 0x08 and leaves the
                    // other bits as they are.
                    history.finishedTutorials[index] |= (byte)(1 << bit);
                }
            }

            if (tutorialName != null)
            {
                entryList.selectedItemText.text = tutorialName.Translate();
            }
            ManualBehaviour.All<UITutorial>((x) =>
            {
                bool rootActive = false;
                foreach (UITutorial tutorial in x.preTutorials)
                {
                    if (history.CheckTutorial(tutorial.ID))
                    {
                        rootActive = true;
                        break;
                    }
                }
                x.rootActive = rootActive;
            });
        }
    }

    public void Load(bool ignoreLock = false)
    {
        // Returns with no proto, or when not ignoring the lock while the window is inactive or
        // readTime is under 1.
        if ((!ignoreLock && (!active || readTime < 1f)) || tutorialProto == null) return;

        if (tutorialProto.HasVideo || !string.IsNullOrEmpty(tutorialProto.Link))
        {
            // Both content offsets move down by 150 when the proto has a video or a link.
            contentRect.offsetMax = contentRect.offsetMin = new Vector2(0f, -150f);
        }

        if (tutorialProto.OverrideImageSource)
        {
            videoPlayer.Stop();
            videoPlayer.source = tutorialProto.VideoSource;
            // A proto with no video gets the url "!" instead of a path.
            videoPlayer.url = tutorialProto.HasVideo ? tutorialProto.GetVideoPath() : "!";
            videoPlayer.Play();
            videoImage.enabled = true;
        }
        else
        {
            videoPlayer.Stop();
            videoImage.enabled = false;
        }

        // The title is hidden while the proto shows its own image source.
        titleText.gameObject.SetActive(!tutorialProto.OverrideImageSource);

        contentGroup.SetActive(tutorialProto.HasTexts);
        if (tutorialProto.HasTexts)
        {
            preText.text = tutorialProto.GetDescription(0);
            postText.text = tutorialProto.GetDescription(1);
        }
        
        gameObject.SetActive(true);
        UIButton.Translucent(gameObject, 1, 0.1f);
        // Records the shown proto in the history as the current tutorial.
        GameMain.history.currentTutorial = tutorialProto.ID;
    }

    public void Unload()
    {
        gameObject.SetActive(false);
    }

    public override void _OnCreate()
    {
        instance = this;
    }

    public override void _OnDestroy()
    {

    }

    public override bool _OnInit()
    {
        // Validate reads the tutorial manager and the history, so both must be set before the
        // window initialises.
        Validate();
        return true;
    }

    public override void _OnFree()
    {
        videoPlayer.Stop();
    }

    public override void _OnRegEvent()
    {
        entryList.onItemSelected += OnListItemSelected;
        onLanguageChange += OnLanguageChange;
    }

    public override void _OnUnregEvent()
    {
        entryList.onItemSelected -= OnListItemSelected;
        onLanguageChange -= OnLanguageChange;
    }

    public override void _OnOpen()
    {
        readTime = 0f;
        Load(true);
    }

    public override void _OnClose()
    {
        // The history is saved before the window unloads, and the list selection is cleared.
        GameMain.history.SaveHistory();
        Unload();
        entryList.selectedItemIndex = -1;
    }

    /// <summary>
    /// Rebuilds the list from the mainline tutorials. With event_lock, an unfinished tutorial is
    /// counted when the tutorial after it in the array is mainline. Without event_lock, it is
    /// marked finished. Each tutorial's rootActive is then worked out, and only root-active ones
    /// are listed. If exactly one was counted, the current tutorial moves to the next index and
    /// begins again.
    /// </summary>
    public void Validate()
    {
        int i = 0;
        entryList.data.Clear();
        entryList.dataIds.Clear();
        ManualBehaviour.All<UITutorial>((x) =>
        {
            if (x.mainline)
            {
                bool completed = GameMain.history.CheckTutorial(x.tutorialProto.ID);
                if (!completed)
                {
                    if (event_lock)
                    {
                        int index = x.index + 1;
                        if (index < UITutorialManager.instance.tutorials.Length)
                        {
                            if (UITutorialManager.instance.tutorials[index].mainline)
                            {
                                i++;
                            }
                        }
                    }
                    else
                    {
                        GameHistoryData.TutorialIdToIndex(x.tutorialProto.ID, out int index, out int bit);
                        if (index < history.finishedTutorials.Length)
                        {
                            history.finishedTutorials[index] |= (byte)(1 << bit);
                        }
                    }
                }
                
                bool rootActive = false;
                foreach (UITutorial tutorial in x.preTutorials)
                {
                    if (history.CheckTutorial(tutorial.ID))
                    {
                        rootActive = true;
                        break;
                    }
                }
                x.rootActive = rootActive;

                if (x.rootActive)
                {
                    entryList.data.Add(x.tutorialProto.GetName());
                    entryList.dataIds.Add(x.tutorialProto.ID);
                }
            }
        });

        if (i == 1 && event_lock && UITutorialManager.instance.currentTutorial.index + i < UITutorialManager.instance.tutorials.Length)
        {
            if (UITutorialManager.instance.tutorials[UITutorialManager.instance.currentTutorial.index + i].mainline)
            {
                // printHistory is off while the index changes and on again before BeginTutorial.
                UITutorialManager.instance.currentTutorial.printHistory = false;
                UITutorialManager.instance.currentTutorial.index += i;
                UITutorialManager.instance.currentTutorial.printHistory = true;
                UITutorialManager.instance.currentTutorial.BeginTutorial();
            }
        }
        entryList.RefreshItems();
        entryList.SetSizeDirty(true);
    }

    public override void _OnUpdate()
    {
        Determine();
    }

    /// <summary>
    /// With no proto, first tries TutorialProto.NULL and returns when that gives another id.
    /// Otherwise it uses the category default of the first root-active tutorial and falls back to
    /// the first tutorial's id. After that, event_lock is cleared. readTime grows by scaled frame
    /// time on every call that does not return early.
    /// </summary>
    public void Determine()
    {
        if (tutorialProto == null)
        {
            tutorialId = TutorialProto.NULL;
            if (tutorialId != TutorialProto.NULL)
            {
                return;
            }
            else
            {
                foreach (UITutorial tutorial in UITutorialManager.instance.tutorials)
                {
                    if (tutorial.rootActive)
                    {
                        tutorialId = LDB.tutorialCategories.Select(tutorial.tutorialProto.Category).defaultTutorialId;
                        break;
                    }
                }
            }

            if (tutorialId == TutorialProto.NULL)
            {
                tutorialId = UITutorialManager.instance.tutorials[0].tutorialProto.ID;
            }
            event_lock = false;
        }

        readTime += Time.deltaTime;
    }

    public void OnListItemSelected()
    {
        // Clearing event_lock means OnTutorialChange marks the selected tutorial finished in
        // history.
        event_lock = false;
        tutorialId = entryList.dataSelected;
        if (UITutorialManager.instance.currentTutorial != null)
        {
            OnTutorialChange();
        }
    }

    /// <summary>
    /// With a proto, refreshes the title, the selected name, the description texts and every child
    /// translator. The list items are refreshed even when no proto is loaded.
    /// </summary>
    public void OnLanguageChange()
    {
        if (tutorialProto != null)
        {
            titleText.text = tutorialProto.GetName();
            if (UITutorialManager.instance.currentTutorial != null && UITutorialManager.instance.currentTutorial.tutorialName != null)
            {
                string tutorialName = UITutorialManager.instance.currentTutorial.tutorialName;
                if (UITutorialManager.instance.currentTutorial.overrideNameText != null &&
                UITutorialManager.instance.currentTutorial.overrideNameText != "")
                {
                    tutorialName = UITutorialManager.instance.currentTutorial.overrideNameText;
                }
                entryList.selectedItemText.text = tutorialName.Translate();
            }

            if (tutorialProto.HasTexts)
            {
                preText.text = tutorialProto.GetDescription(0);
                postText.text = tutorialProto.GetDescription(1);
            }

            RefreshTranslate();
        }
        entryList.RefreshItems();
    }

    public void RefreshTranslate()
    {
        // true includes inactive children, so hidden texts are translated as well.
        Translator[] translators = GetComponentsInChildren<Translator>(true);
        foreach (Translator translator in translators)
        {
            translator.Refresh();
        }
    }
}
