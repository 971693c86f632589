/*
 * Shows a tip for an abnormality reported through the game UI's onAbnormalityChecked event. A
 * report stores the id, fills in the name and plays a short grow tween. The tip closes with a
 * shrink tween, played either by _OnUpdate once closeDelayTime reaches zero or by the hide button.
 * Every play shares mainTweener, so each one first rewrites its from, to and duration. The open
 * and close completion handlers both listen on mainTweener.onComplete, and willClose decides which
 * of them acts.
 */
using UnityEngine;
using UnityEngine.UI;
using GALRIDOR;

public class UIAbnormalityTip : ManualBehaviour
{
	public GameData gameData;

	public Tweener mainTweener;
	
	[SerializeField]
	public Text abnormalityNameText;

	[SerializeField]
	public TweenSizeDelta sizeTween;
	
	public bool isWarned;

	/// <summary>
	/// Index into the abnormality runtime data and the key OnClickTip switches on; opening the tip
	/// sets it to -1.
	/// </summary>
	public int curAbnormalityId;

	public bool willClose;

	public float closeDelayTime;

	public override bool _OnInit()
	{
		// ResetState writes to mainTweener, so when the tweener is not assigned it must be found
		// on this object first.
		if (!this.mainTweener)
		{
			base.TryGetComponent<Tweener>(out this.mainTweener);
		}
		ResetState();
		return base._OnInit();
	}
	
	public override void _OnFree()
	{
		base._OnFree();
	}

	public override void _OnOpen()
	{
		base._OnOpen();
        isWarned = false;
		curAbnormalityId = -1;
		willClose = false;
		// Starting the first tween's CanvasGroup at alpha 0 keeps the tip invisible until a tween
		// runs.
		if (mainTweener.tweens != null && mainTweener.tweens.Length != 0)
		{
			Transformer transformer = mainTweener.tweens[0];
			if (transformer != null)
			{
				CanvasGroup canvasGroup;
				if ((canvasGroup = (transformer.target as CanvasGroup)) != null)
				{
					canvasGroup.alpha = 0f;
				}
			}
		}
		// Removing before adding keeps a single copy of the listener when the tip is opened again.
		mainTweener.onComplete.RemoveListener(OnOpenTweenComplete);
		mainTweener.onComplete.AddListener(OnOpenTweenComplete);
	}

	private void OnOpenTweenComplete()
	{
		// This listener stays attached while close tweens play, and the willClose check stops it
		// from restoring full scale when a close ends.
		if (!willClose)
		{
			transform.localScale = Vector3.one;
		}
	}

	private void OnCloseTweenComplete()
	{
		if (willClose)
		{
			_Close();
			willClose = false;
		}
	}

	public override void _OnClose()
	{
		base._OnClose();
	}

	public override void _OnUpdate()
	{
		base._OnUpdate();
		// The delay is clamped to 0..99, so it rests at zero. The tip closes on the first update
		// where the delay is zero while isWarned is set. SetWillClose and SetUpdating push the
		// close 2 seconds out.
		closeDelayTime = Mathf.Clamp(closeDelayTime - Time.deltaTime, 0f, 99f);
		if (closeDelayTime <= 0f && isWarned)
		{
			willClose = true;
			isWarned = false;
			// Shrinks the first component from 1 to 0 over 0.4 seconds, and OnCloseTweenComplete
			// then closes the tip.
			mainTweener.to = new Vector3(0f, 1f, 1f);
			mainTweener.from = new Vector3(1f, 1f, 1f);
			mainTweener.duration = 0.4f;
			mainTweener.PlayTween();
			mainTweener.onComplete.RemoveListener(OnCloseTweenComplete);
			mainTweener.onComplete.AddListener(OnCloseTweenComplete);
		}
	}

	public override void _OnRegEvent()
	{
		UIRoot.instance.uiGame.onAbnormalityChecked += OnAbnormalityChecked;
	}
	public override void _OnUnregEvent()
	{
		UIRoot.instance.uiGame.onAbnormalityChecked -= OnAbnormalityChecked;
	}

	public void ResetState()
	{
		transform.localScale = new Vector3(1f, 1f, 1f);
		mainTweener.from = new Vector3(1f, 0f, 1f);
		mainTweener.to = new Vector3(1f, 1f, 1f);
		mainTweener.duration = 0.08f;
		sizeTween.sourceRectTransform.sizeDelta = new Vector2(420f, 88f);
		sizeTween.enabled = false;
	}

	public void SetWillClose()
	{
		closeDelayTime = 2f;
	}

	public void SetUpdating()
	{
		closeDelayTime = 2f;
		isWarned = true;
	}

	public void Determine()
	{
		gameData.gameScenario.GoalManager.SetGoalAsDetermined(gameData.gameScenario.abnormalityInfosByLine[gameData.gameScenario.CurLineId].goalIdUsingAbnormality, 0.6f, 0.6f);
	}

	public void OnClickTip()
	{
        if(isWarned )
        {
            // Id 60001 opens the Dyson sphere tip and 60002 the supernova tip; any other id does
            // nothing.
            switch (curAbnormalityId)
            {
                case 60001:
                    UIRoot.instance.uiGame.milkyWay.OpenDysonSphereTip();
                    break;
                case 60002:
                    UIRoot.instance.uiGame.milkyWay.OpenSuperNovaTip();
                    break;
            }
        }

    }
	public void OnClickHideTipBtn()
	{
		if (isWarned)
		{
			isWarned = false;
			willClose = true;
			mainTweener.from = new Vector3(1f, 1f, 1f);
			mainTweener.to = new Vector3(0f, 1f, 1f);
			mainTweener.duration = 0.2f;
			mainTweener.PlayTween();
			mainTweener.onComplete.RemoveListener(OnCloseTweenComplete);
			mainTweener.onComplete.AddListener(OnCloseTweenComplete);
		}
	}

	public void OnAbnormalityChecked(int protoId)
	{
		curAbnormalityId = protoId;
		if (sizeTween)
		{
			sizeTween.enabled = false;
		}
		// Grows the second component from 0 to 1 over 0.08 seconds.
		mainTweener.from = new Vector3(1f, 0f, 1f);
		mainTweener.to = new Vector3(1f, 1f, 1f);
		mainTweener.duration = 0.08f;
		OnUpdate();
		mainTweener.Rewind();
		mainTweener.PlayTween();
        isWarned = true;
		if (sizeTween)
		{
			sizeTween.enabled = true;
		}
	}

	// The tip names the abnormality it shows.
	public void OnUpdate()
	{
		// With no game data, no abnormal data or an id below 0, the name text is left empty.
		ABN.AbnormalityRuntimeData runtimeData = (this.gameData != null && this.gameData.abnormalData != null && this.curAbnormalityId >= 0) ? this.gameData.abnormalData.runtimeDatas[this.curAbnormalityId] : null;
		this.abnormalityNameText.text = (runtimeData != null) ? runtimeData.name : string.Empty;
	}
}
