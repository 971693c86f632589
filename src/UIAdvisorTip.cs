/*
 * Queues tip IDs and shows them one at a time. PlayAdvisorTip appends an ID, and each _OnUpdate
 * takes the oldest one, looks it up in LDB.advisorTips and writes that tip's name into tipText.
 * Only one request is taken per update, so queued IDs [5, 9] show 5 on one update and 9 on the
 * next. _OnInit and _OnFree empty the queue, and _OnFree also forgets the current tip and blanks
 * the text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIAdvisorTip : ManualBehaviour
{
    public RectTransform lowParent;
    public RectTransform rectTrans;
    public RectTransform panelTrans;

    public AudioSource ausrc;

    public Text tipText;
    public Image rotatingCircle;
    public Image circle0;
    public Image circle1;
    public Image circle2;
    public Image circle_audio;
    public Image advisorPortrait;
    public Image advisorPortraitBg;
    public Image advisorPortraitEm;
    public CanvasGroup portraitCanvas;

    public AnimationCurve rectYCurve;
    public AnimationCurve panelWCurve;
    public AnimationCurve circle0RCurve;
    public AnimationCurve circle1RCurve;
    public AnimationCurve circle2RCurve;
    public AnimationCurve portraitAlphaCurve;
    public float fadeTime;
    public float fadeTarget;
    public float playTime;
    public float switchCountDown;

    AdvisorTipProto ws = null;
    public AdvisorTipProto nextTip = null;
    public string tipString;
    public float sysvol;

    public float widthAdd;
    public Material circleAudioMat;
    public ComputeBuffer audioSampleBuffer;

    public static bool showAdvisorTips;

    public float portraitEmission;

    public float dblPanelClick;
    public float dbCoolTime;

    /// <summary>
    /// The oldest request sits at index 0, and RemoveAt(0) shifts the rest forward.
    /// </summary>
    public List<int> requests = new List<int>();

    public override bool _OnInit()
    {
        requests.Clear();
        return true;
    }

    public override void _OnFree()
    {
        requests.Clear();
        ws = null;
        nextTip = null;
        tipString = string.Empty;
        tipText.text = string.Empty;
    }

    // A tip the advisor raised (onRandomTip): it shows after those asked for before it.
    public void PlayAdvisorTip(int tipId)
    {
        requests.Add(tipId);
    }

    // The next tip asked for is shown, and stays until another comes.
    public override void _OnUpdate()
    {
        if (requests.Count == 0)
        {
            return;
        }
        nextTip = LDB.advisorTips.Select(requests[0]);
        // The request is dropped even when the lookup gives null, so an unknown ID is skipped and
        // the text already shown stays.
        requests.RemoveAt(0);
        if (nextTip != null)
        {
            ws = nextTip;
            tipString = ws.name;
            tipText.text = tipString;
        }
    }
}
