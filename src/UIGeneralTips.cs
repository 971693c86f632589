/*
 * Hosts the general in-game tips: floating realtime messages, the warning text, the build cursor
 * text and a research-complete animation. It passes lifecycle calls on to its mecha-move, entity
 * and enemy brief-info children. Realtime tips are spawned from a prefab into the game tip area
 * and throttled by lastRealtimeTipDelay. A spawn sets that delay to 0.2 s, _OnUpdate counts it
 * down, and _OnLateUpdate clears it after a skipped frame. The static instance backs the static
 * build-cursor properties, so it must be set before they are used, and tech unlocks are heard only
 * between _OnOpen and _OnClose.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Experimental.Rendering;
using UnityEngine.UI;

public class UIGeneralTips : ManualBehaviour
{
	public Rect panelRect
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.tipPanelRect.rect;
		}
	}

	public override void _OnCreate()
	{
		// Each child follows this panel's create, init, free and destroy calls, always in the
		// order mecha-move, entity, enemy.
		this.mechaMoveTip._Create();
		this.entityBriefInfo._Create();
		this.enemyBriefInfo._Create();
		Log.NEventDisable(new NEvent.EType[]
		{
			NEvent.EType.ErrMissingPower
		});
		Log.NEventDisable(new NEvent.EType[]
		{
			NEvent.EType.ErrNoFreePort
		});
		Log.NEventDisable(new NEvent.EType[]
		{
			NEvent.EType.ErrWarpNoEnergy
		});
		Log.NEventDisable(new NEvent.EType[]
		{
			NEvent.EType.LogOnlyStatisticMessage
		});
		Log.NEventDisable(new NEvent.EType[]
		{
			NEvent.EType.LogOnlyStatisticError
		});
		Log.NEventDisable(new NEvent.EType[]
		{
			NEvent.EType.ErrStationStorageFull
		});
		Log.NEventDisable(new NEvent.EType[]
		{
			NEvent.EType.ErrClusterNoFreePort
		});
		Log.NEventDisable(new NEvent.EType[]
		{
			NEvent.EType.ErrClusterNoWarper
		});
		Log.NEventDisable(new NEvent.EType[]
		{
			NEvent.EType.ShieldWarningAttack
		});
	}

	public override void _OnDestroy()
	{
		this.mechaMoveTip._Destroy();
		this.entityBriefInfo._Destroy();
		this.enemyBriefInfo._Destroy();
	}

	public override bool _OnInit()
	{
		// The children receive gameData as it stands at init time.
		this.mechaMoveTip._Init(this.gameData);
		this.entityBriefInfo._Init(this.gameData);
		this.enemyBriefInfo._Init(this.gameData);
		return true;
	}

	public override void _OnFree()
	{
		this.mechaMoveTip._Free();
		this.entityBriefInfo._Free();
		this.enemyBriefInfo._Free();
	}

	public override void _OnRegEvent()
	{
		this.warningText.RegHybridized("UIGeneralTips.warningText");
		this.modeText.RegHybridized("UIGeneralTips.modeText");
		GameObject gameObject = this.warningCanvas.gameObject;
		gameObject.RegHybridized<GameObject>("UIGeneralTips.warningCanvas.gameObject");
	}

	public override void _OnUnregEvent()
	{
		base._OnUnregEvent();
	}

	public override void _OnOpen()
	{
		// Subscribing here and unsubscribing in _OnClose keeps the handler quiet while the panel
		// is closed.
		GameMain.history.onTechUnlocked += this.OnTechUnlocked;
	}

	public override void _OnClose()
	{
		GameMain.history.onTechUnlocked -= this.OnTechUnlocked;
	}

	public override void _OnUpdate()
	{
		if (this.lastRealtimeTipDelay > 0f)
		{
			// Can go slightly negative, which the Invoke methods treat as ready.
			this.lastRealtimeTipDelay -= Time.deltaTime;
		}
	}

	public override void _OnLateUpdate()
	{
		int frameCount = (int)base.frameCount;
		// When more than one frame has passed since the last late update, for example from 100 to
		// 102, the cooldown is dropped to 0.
		if (frameCount - this.lastRealtimeTipFrame > 1)
		{
			this.lastRealtimeTipDelay = 0f;
		}
		this.lastRealtimeTipFrame = frameCount;
		// The warning colour is reapplied on every late update.
		this.warningText.color = this.warningColor;
	}

	/// <summary>
	/// Within the cooldown the call is dropped, not queued. Otherwise a tip is taken from the tip
	/// area with the prefab and placed 260 units below centre. It gets a rise speed of three
	/// quarters of the panel height (400 gives 300) and is activated with 1.
	/// </summary>
	public void InvokeRealtimeTip(string tipText)
	{
		if (this.lastRealtimeTipDelay > 0f)
		{
			return;
		}
		this.lastRealtimeTipDelay = 0.2f;
		RectTransform rectTransform = UIRoot.instance.uiGame.tipArea.Invoke(this.realtimeTipPrefab);
		rectTransform.localPosition = new Vector2(0f, -260f);
		UIRealtimeTip component = rectTransform.GetComponent<UIRealtimeTip>();
		component.tipText.text = tipText;
		component.upSpeed = this.panelRect.height * 0.75f;
		component._Active(1f);
		this.realtimeTips.Add(component);
	}

	/// <summary>
	/// Same steps, at a position chosen by the caller.
	/// </summary>
	public void InvokeRealtimeTip(string tipText, Vector2 pos)
	{
		if (this.lastRealtimeTipDelay > 0f)
		{
			return;
		}
		this.lastRealtimeTipDelay = 0.2f;
		RectTransform rectTransform = UIRoot.instance.uiGame.tipArea.Invoke(this.realtimeTipPrefab);
		rectTransform.localPosition = pos;
		UIRealtimeTip component = rectTransform.GetComponent<UIRealtimeTip>();
		component.tipText.text = tipText;
		component.upSpeed = this.panelRect.height * 0.75f;
		component._Active(1f);
		this.realtimeTips.Add(component);
	}

	/// <summary>
	/// The caller also picks the rise speed and the value passed to _Active.
	/// </summary>
	public void InvokeRealtimeTip(string tipText, Vector2 pos, float upSpeed, float delay)
	{
		if (this.lastRealtimeTipDelay > 0f)
		{
			return;
		}
		this.lastRealtimeTipDelay = 0.2f;
		RectTransform rectTransform = UIRoot.instance.uiGame.tipArea.Invoke(this.realtimeTipPrefab);
		rectTransform.localPosition = pos;
		UIRealtimeTip component = rectTransform.GetComponent<UIRealtimeTip>();
		component.tipText.text = tipText;
		component.upSpeed = upSpeed;
		component._Active(delay);
		this.realtimeTips.Add(component);
	}

	/// <summary>
	/// During the cooldown the newest tip's text is replaced instead of a new tip being spawned,
	/// and the cooldown is not restarted. Outside it, a tip spawns at the prefab's own position,
	/// since no localPosition is set.
	/// </summary>
	public void InvokeRealtimeTipAhead(string tipText)
	{
		if (this.lastRealtimeTipDelay > 0f)
		{
			UIRealtimeTip component = this.realtimeTips[this.realtimeTips.Count - 1].GetComponent<UIRealtimeTip>();
			if (component != null)
			{
				component.SetText(tipText);
				return;
			}
		}
		else
		{
			this.lastRealtimeTipDelay = 0.2f;
			RectTransform rectTransform = UIRoot.instance.uiGame.tipArea.Invoke(this.realtimeTipPrefab);
			UIRealtimeTip component2 = rectTransform.GetComponent<UIRealtimeTip>();
			component2.tipText.text = tipText;
			component2.upSpeed = this.panelRect.height * 0.75f;
			component2._Active(1f);
			this.realtimeTips.Add(component2);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnWarningTextChanged()
	{
		this.warningText.RefreshTweenPosition();
	}

	public void OnTechUnlocked(int techId, int level, bool unlockedDirect)
	{
		if (unlockedDirect)
		{
			// Only direct unlocks are shown, with the level in parentheses; Stop before Play
			// restarts the animation if it is still running.
			this.researchCompleteText.text = ("科技解锁提示".Translate() + "(" + level + ")");
			this.researchCompleteTypeText.text = "科技".Translate();
			this.researchCompleteTip.Stop();
			this.researchCompleteTip.Play();
		}
	}

	public static string buildCursorText
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return UIGeneralTips.instance.buildCursorTextComp.text;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			UIGeneralTips.instance.buildCursorTextComp.text = value;
		}
	}

	/// <summary>
	/// Index into Configs.builtin.buildCursorTextColors; the colour is reassigned only when the
	/// index changes, so setting it every frame costs little.
	/// </summary>
	public static int buildCursorTextColor
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return UIGeneralTips.instance._buildCursorTextColor;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			if (UIGeneralTips.instance._buildCursorTextColor != value)
			{
				UIGeneralTips.instance._buildCursorTextColor = value;
				UIGeneralTips.instance.buildCursorTextComp.color = Configs.builtin.buildCursorTextColors[value];
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public UIGeneralTips()
	{
		this.warningAlphaTarget = 0f;
		this._buildCursorTextColor = 0;
		this.lastRealtimeTipFrame = 0;
		this.lastRealtimeTipDelay = 0f;
	}

	public static float finalMechaAlertVolume
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// The static alert volume is scaled by the player's mecha volume option.
			return UIGeneralTips.mechaAlertVolume * DSPGame.globalOption.mechaVolume;
		}
	}

	[SerializeField]
	public RectTransform tipPanelRect;

	[SerializeField]
	public CanvasGroup warningCanvas;

	[SerializeField]
	public Text warningText;

	[SerializeField]
	public Image warningIcon;

	[SerializeField]
	public UIRealtimeTip realtimeTipPrefab;

	[SerializeField]
	public Text modeText;

	[SerializeField]
	public Text promptText;

	[SerializeField]
	public Text buildCursorTextComp;

	[SerializeField]
	public RectTransform reconstructCircleGroup;

	[SerializeField]
	public Image reconstructCircle;

	[SerializeField]
	public UIMechaMoveTip mechaMoveTip;

	[SerializeField]
	public UIEntityBriefInfo entityBriefInfo;

	[SerializeField]
	public UIEnemyBriefInfo enemyBriefInfo;

	public GameData gameData;

	public VFAudio warning_sfx;

	public List<UIRealtimeTip> realtimeTips = new List<UIRealtimeTip>();

	public float warningAlphaTarget;

	public static UIGeneralTips instance;

	public static float mechaAlertVolume;

	/// <summary>
	/// Frame of the last late update, used to spot skipped frames.
	/// </summary>
	public int lastRealtimeTipFrame;

	/// <summary>
	/// Seconds until another realtime tip may spawn; 0 or less means ready.
	/// </summary>
	public float lastRealtimeTipDelay;

	[SerializeField]
	public Animation researchCompleteTip;

	[SerializeField]
	public Text researchCompleteText;

	[SerializeField]
	public Text researchCompleteTypeText;

	public int _buildCursorTextColor;

	public Color warningColor;
}
