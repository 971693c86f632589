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

    public override void _OnRegEvent()
    {
        bodyButton.onClick.AddListener(OnBodyButtonClick);
    }

    public override void _OnUnregEvent()
    {
        bodyButton.onClick.RemoveListener(OnBodyButtonClick);
    }

    // Opened by its owner, the tip hides until its first delay is over.
    public override void _OnOpen()
    {
        delay = initDelay;
        life = 0f;
        pop = 0;
        gameObject.SetActive(false);
    }

    // When its delay is over the tip pops and stays its life time; then it waits its delay time to pop again, popCount times in all.
    public override void _OnUpdate()
    {
        if (life > 0f)
        {
            life -= Time.deltaTime;
            if (life <= 0f)
            {
                delay = delayTime;
                gameObject.SetActive(false);
            }
        }
        else if (pop < popCount)
        {
            delay -= Time.deltaTime;
            if (delay <= 0f)
            {
                pop++;
                life = lifeTime;
                gameObject.SetActive(true);
            }
        }
    }

    // A click on the tip shows its title and text.
    public void OnBodyButtonClick()
    {
        UIMessageBox.Show(tipTitle, tipText, "确定".Translate(), 0);
    }
}
