using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GALRIDOR;

public class UIRandomTip : ManualBehaviour
{
    public Tweener tweener;

    public CanvasGroup canvas;

    public Button bodyButton;

    [NonSerialized]
    public RectTransform rectTrans;
    [NonSerialized]
    public RectTransform balloonTrans;

    public Vector2 alphaSize;
    public Vector2 dedeSize;
    public Vector2 cjkSize;

    public int featureId;

    public int randomTipId;
    public float lifeTime;
    public float life;
    public float delayTime;
    public float initDelay;
    public float delay;

	public int popCount;
	public int pop;

	// The tooltip of the tip's button, and the title and text of the tip it pops.
	public UIButton.TipSetting tips;

	public string tipTitle;

	public string tipText;
}
