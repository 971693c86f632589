/*
 * One tutorial tip on screen. It keeps its tutorial and function ids, takes a colour from a
 * three-entry palette and places itself by x and y, which come from the tutorial id and the number
 * of tips already shown. Each update moves its alpha toward fadeTarget through xCurve, and once it
 * has faded to zero it asks the parent to close its tutorial's tips. Clicking it opens the
 * tutorial window on its tutorial.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GALRIDOR;

public partial class UITutorialTipEntry : ManualBehaviour, IPointerClickHandler
{
    [SerializeField] public UITutorialTip parentTip;
    [SerializeField] public RectTransform rectTrans;
    [SerializeField] public Text nameText;
    [SerializeField] public Image colorImage;
    [SerializeField] public AnimationCurve xCurve;
    [SerializeField] public CanvasGroup canvasGroup;

    /// <summary>
    /// The colour index comes from the proto's TipColor or from the caller; any index outside 0 to
    /// 2 throws.
    /// </summary>
    public Color[] colors = new Color[] { Color.white, new Color(1f, 0.8f, 0.3f), new Color(1f, 0.4f, 0.3f) };
    
    public int tutorialId;
    public int functionId;

    public float fadeTime;
    public float fadeTarget;

    public float x;
    public float y;

    /// <summary>
    /// The entry is at least 150 wide and widens to fit the text. An entry on the left (x below 0)
    /// is shifted left by the extra width; for example, x = -100 with text 200 wide gives -150 and
    /// width 200.
    /// </summary>
    public void RefreshPos()
    {
        float width = nameText.preferredWidth;
        if (width < 150f)
        {
            rectTrans.localPosition = new Vector3(x, y, 0f);
            rectTrans.sizeDelta = new Vector2(150, 0);
        }
        else
        {
            rectTrans.localPosition = new Vector3(x < 0 ? x + (150f - width) : x, y, 0f);
            rectTrans.sizeDelta = new Vector2(width, 0);
        }
    }

    /// <summary>
    /// Names the entry from the first tip of the proto whose function id matches the functionId
    /// already stored; tutorialId is set only when such a tip is found.
    /// </summary>
    public void SetTutorialId(int _tutorialId)
    {

        // The sign of x puts the entry on a side: id 3003 gives 501.5 and id 1005 gives -497.5.
        x = (_tutorialId - 2000f) / 2f;
        y = -UITutorialTip.kEntryHeight * parentTip.entryShowed.Count;

        TutorialProto proto = LDB.tutorials.Select(_tutorialId);
        if (proto != null)
        {
            colorImage.color = colors[proto.TipColor];
            nameText.color = colors[proto.TipColor];
            for (int i = 0; (i < proto.TipCount && i < proto.TipNames.Length && i < proto.TipTexts.Length); i++)
            {
                if (proto.TipFunctionIds[i] == functionId)
                {
                    tutorialId = proto.ID;
                    nameText.text = proto.TipNames[i].Translate();
                    RefreshPos();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Colour and text come from the caller, and overrideText is only read.
    /// </summary>
    public void SetTutorialId(int _tutorialId, int _functionId, int _color, ref string _overrideText)
    {
        tutorialId = _tutorialId;
        functionId = _functionId;
        x = (tutorialId - 2000f) / 2f;
        y = -UITutorialTip.kEntryHeight * parentTip.entryShowed.Count;

        colorImage.color = colors[_color];
        nameText.color = colors[_color];

        nameText.text = _overrideText;
        RefreshPos();
    }

    public override void _OnOpen()
    {
    }

    /// <summary>
    /// Clears fade, position and text so that a reused entry starts empty.
    /// </summary>
    public override void _OnClose()
    {
        fadeTime = 0;
        fadeTarget = 0;
        x = 0;
        y = 0;
        nameText.text = "";
    }

    public override void _OnUpdate()
    {
        float delta = fadeTarget - fadeTime;
        if (Mathf.Abs(delta) > 0.0001f)
        {
            // Each step evaluates xCurve at the direction times 15 times the curve's last key time
            // times the frame time, and adds the result. While the tutorial window is inactive,
            // its unscaled frame time is used. With a last key time of 1 at 60 fps, the curve is
            // read at ±0.25.
            fadeTime = xCurve.Evaluate(delta / Mathf.Abs(delta) * 15f * xCurve.keys[xCurve.length - 1].time * ((!parentTip.tutorialWindow.active) ? parentTip.tutorialWindow.deltaTime : Time.deltaTime)) + fadeTime;
            // A step that passes the target snaps back to it.
            if ((fadeTarget < fadeTime && delta > 0f) || (fadeTarget > fadeTime && delta < 0f))
            {
                fadeTime = fadeTarget;
            }
            canvasGroup.alpha = fadeTime;
        }
        else if (fadeTarget <= 0)
        {
            parentTip.CloseTip(tutorialId);
        }
    }

    public void OnCloseButtonClick()
    {
        // Plays the close sound, makes the entry translucent and closes all tips of the entry's
        // tutorial.
        VFAudio.Create("ui-close", transform, Vector3.zero, true);
        UIButton.Translucent(gameObject, 0.3f);
        parentTip.CloseTip(tutorialId);
    }

    public void OnEntryButtonClick()
    {
        // Resetting readTime makes the window's Load wait again and pauses the tips' Determine
        // until 0.5 seconds pass. Setting tutorialId then unloads the window and reloads it on the
        // new proto.
        parentTip.tutorialWindow.readTime = 0;
        UIRoot.instance.uiGame.tutorialWindow.tutorialId = tutorialId;
    }

    // A click on the entry opens the tutorial window on the entry's tutorial, picked while the window is closed
    // (the pick unloads the tutorial shown, which hides the window).
    public void OnPointerClick(PointerEventData eventData)
    {
        UITutorialWindow window = UIRoot.instance.uiGame.tutorialWindow;
        window._Close();
        window.history = GameMain.history;
        window._Init(GameMain.history);
        OnEntryButtonClick();
        // _OnOpen resets readTime and loads with ignoreLock, so the picked proto shows at once.
        window._Open();
    }
}
