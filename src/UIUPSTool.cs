/*
 * Shows update rate, simulation speed and frame rate as eased values, and lets the player step a
 * target simulation speed by 0.1. Each update, Determine makes both value canvases active. Easing
 * and colouring then run only after a button has set handleSimSpeedLogic to 1, or while
 * showingSimSpeedTool is set. The buttons ask UPSAdjuster for the new target and change
 * targetSimSpeed only when it accepts. RevertSimSpeed resets the adjuster and hides the adjust
 * canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Runtime.CompilerServices;
using GALRIDOR;

public class UIUPSTool : ManualBehaviour
{
	[SerializeField] public Text simSpeedValueText;
	
	[SerializeField] public Text simSpeedTarValueText;
	
	[SerializeField] public CanvasGroup simSpeedValueTextCanvas;
	
	[SerializeField] public CanvasGroup simSpeedTarValueTextCanvas;
	
	[SerializeField] public CanvasGroup simSpeedAdjustCanvas;
	
	[SerializeField] public RectTransform simSpeedPanButtonGroup;
	
	[SerializeField] public UIButton simSpeedDecreaseButton;
	
	[SerializeField] public UIButton simSpeedIncreaseButton;
	
	[SerializeField] public Button simSpeedDecreaseButtonComp;
	
	[SerializeField] public Button simSpeedIncreaseButtonComp;

	[SerializeField] public Text simSpeedToolCursorTip;
	
	[SerializeField] public Text simSpeedToolHideTip;
	
	[SerializeField] public UIFpsStat uiFpsStat;

	[SerializeField] public Color color0;
	
	[SerializeField] public Color color1;
	
	[SerializeField] public Color color2;
	
	[SerializeField] public Color color3;
	
	[SerializeField] public Color color4;
	
	public bool showingSimSpeedTool;
	
	public bool showingSimSpeedValue;
	
	public bool showingSimSpeedAdjust;

	public bool suggestSimSpeedAdjust;

	public double upsShowing;
	
	public double ssShowing;

	public double fpsShowing;

	public float handleSimSpeedLogic;

	public float fpsSlowTime;

	public float upsSlowTime;
	
	public float upsNormalTime;

	public float showTarValueTextTime;

	public double targetSimSpeed;

	public GameData gameData;
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnCreate()
	{
		// Starts with the adjust canvas hidden and the button group collapsed to scale zero.
		simSpeedToolCursorTip.text = "Hided Before";
		simSpeedAdjustCanvas.gameObject.SetActive(false);
		simSpeedPanButtonGroup.localScale = Vector3.zero;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnDestroy()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool _OnInit()
	{
		// Three groups of language values get their own showTarValueTextTime; any other language
		// keeps the serialized value.
		if (LocalizeStringSO.SystemLanguage == 2052)
		{
			showTarValueTextTime = 8.5f;
		}else if (LocalizeStringSO.SystemLanguage == 1793 || LocalizeStringSO.SystemLanguage == 1041)
		{
			showTarValueTextTime = 6.8f;
		}else if (LocalizeStringSO.SystemLanguage == 1042)
		{
			showTarValueTextTime = 7.2f;
		}
		return true;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnFree()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnRegEvent()
	{
		// Both buttons pass enable = true. _OnUnregEvent clears by assigning null, which also
		// drops any other handler on _onClick.
		simSpeedDecreaseButton._onClick = obj => OnSimSpeedDecreaseButtonClick(obj, true);
		simSpeedIncreaseButton._onClick = obj => OnSimSpeedIncreaseButtonClick(obj, true);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUnregEvent()
	{
		simSpeedDecreaseButton._onClick = null;
		simSpeedIncreaseButton._onClick = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnOpen()
	{
		gameData = GameMain.data;
		// The target is taken from the game's current multiple each time the tool opens.
		targetSimSpeed = gameData.gameDesc.simSpeedMultiple;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnClose()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUpdate()
	{
		Determine();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Determine()
    {
		// Inactive canvases are turned back on at alpha 0, so they reappear hidden.
		if (simSpeedTarValueTextCanvas.gameObject.activeInHierarchy == false)
        {
			simSpeedTarValueTextCanvas.alpha = 0;
			simSpeedTarValueTextCanvas.gameObject.SetActive(true);
		}
		if (simSpeedValueTextCanvas.gameObject.activeInHierarchy == false)
        {
			simSpeedValueTextCanvas.alpha = 0;
			simSpeedValueTextCanvas.gameObject.SetActive(true);
		}

		// Unless a button has been pressed, the value text stays fully visible and easing runs
		// only while showingSimSpeedTool is set.
		if (handleSimSpeedLogic != 1)
		{
			simSpeedValueTextCanvas.alpha = 1;
			if(!showingSimSpeedTool)
            {
				return;
            }
		}
		var upsCurrent = (double)gameData.updateRate;
		var ssCurrent = gameData.gameDesc.simSpeedMultiple;
		var fpsCurrent = UpdateUtils.currentFPS;
		float delta;

		// The step is 5 × deltaTime of the gap. At 60 fps with a gap of 30 it is about 2.5. Once
		// deltaTime reaches 0.2 the step covers the whole gap and the value snaps.
		delta = Convert.ToSingle((upsCurrent - upsShowing) * (Time.deltaTime) * 5);
		if (Math.Abs(delta) - Math.Abs(upsShowing - upsCurrent) >= 0) // Check if going to reach target value
		{
			upsShowing = upsCurrent;
			upsSlowTime = 0;
		}
		else
		{
			// Gaps of 3 or less snap, and so do current values at or above 114514.
			if (Math.Abs(upsShowing - upsCurrent) > 3 && upsCurrent < 114514)
			{
				upsShowing += delta;
			}
			else
			{
				upsShowing = upsCurrent;
			}
			// Counts time spent easing; after 5 seconds the display snaps to the current value.
			upsSlowTime += Time.deltaTime;
			if (upsSlowTime >= 5)
			{
				upsShowing = upsCurrent;
				upsSlowTime = 0;
			}
		}
		// A NaN display value is shown as 0 instead.
		if (double.IsNaN(upsShowing))
        {
			upsShowing = 0;
        }

		// Same easing for simulation speed, snapping at gaps of 0.01 or less and with no time
		// limit.
		delta = Convert.ToSingle((ssCurrent - ssShowing) * (Time.deltaTime) * 5);
		if (Math.Abs(delta) - Math.Abs(ssShowing - ssCurrent) >= 0)
		{
			ssShowing = ssCurrent;
		}
		else
		{
			if (Mathf.Abs(Convert.ToSingle(ssShowing - ssCurrent)) > 0.01 && ssCurrent < 114514)
			{
				ssShowing += delta;
			}
			else
			{
				ssShowing = ssCurrent;
			}
		}

		// Same easing for frame rate, snapping at gaps of 1 or less, with its own 5-second limit.
		delta = Convert.ToSingle((fpsCurrent - fpsShowing) * (Time.deltaTime) * 5);
		if (Math.Abs(delta) - Math.Abs(fpsShowing - fpsCurrent) >= 0) // Check if going to reach target value
		{
			fpsShowing = fpsCurrent;
			fpsSlowTime = 0;
		}
		else
		{
			if (Mathf.Abs(Convert.ToSingle(fpsShowing - fpsCurrent)) > 1 && fpsCurrent < 114514)
			{
				fpsShowing += delta;
			}
			else
			{
				fpsShowing = fpsCurrent;
			}
			fpsSlowTime += Time.deltaTime;
			if (fpsSlowTime >= 5)
			{
				fpsShowing = fpsCurrent;
				fpsSlowTime = 0;
			}
		}
		
		{
			Color color = color0;
			// color0 in single player. In multiplayer it is color1 when InValidView is false and
			// color2 otherwise, and color1 becomes color4 when there is no session.
			if (GameMain.instance != null && (gameData?.gameDesc?.isMultiPlayer ?? false))
			{
				if(!VFInput.InValidView)
				{
					color = color1;
				}
				else
				{
					color = color2;
				}
			}
			if(color == color1 && gameData.session == null)
			{
				color = color4;
			}
			simSpeedValueText.color = color;
			simSpeedTarValueText.color = color;
		}

		var simSpeedToolCursorTip = this.simSpeedToolCursorTip;
		if(VFInput.onGUI)
        {
			simSpeedToolCursorTip.color = new Color(1f, 0.8f, 0.4f, 1f);
		}
		else
        {
			simSpeedToolCursorTip.color = new Color(0.5f, 0.7f, 1f, 1f);
        }
		simSpeedToolHideTip.text = "  Hide <color=#88FF88>UPS Tools</color>";
		simSpeedToolCursorTip.text = VFInput.onGUI ? "   GUI View" : "   Game View";
		// Adjustment is suggested while the displayed update rate is below 75.
		suggestSimSpeedAdjust = upsShowing < 75;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSimSpeedDecreaseButtonClick(int obj, bool enable)
	{
		if (!VFInput.onGUI)
		{
			return;
		}

		if (GameMain.instance != null && (gameData?.gameDesc?.isMultiPlayer ?? false))
		{
			return;
		}
		// Asks for target − 0.1 with min(target − 2, 0) as the second argument. A target of 1.0
		// asks for 0.9 with −1.0; a target of 2.5 asks for 2.4 with 0.
		var r = UPSAdjuster.TrySetTargetSimMul(targetSimSpeed - 0.1, Mathf.Min((float)(targetSimSpeed - 2.0), 0.0f));
		// Only an accepted request moves the target. The text below is written either way, rounded
		// to one decimal.
		if(r) targetSimSpeed -= 0.1;
		
		simSpeedAdjustCanvas.gameObject.SetActive(true);
		handleSimSpeedLogic = 1;
		simSpeedValueText.text = targetSimSpeed.ToString("F1") + "x";
		simSpeedTarValueText.text = targetSimSpeed.ToString("F1") + "x";
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSimSpeedIncreaseButtonClick(int obj, bool enable)
	{
		if (!VFInput.onGUI)
		{
			return;
		}
		
		if(GameMain.instance != null && (gameData?.gameDesc?.isMultiPlayer ?? false))
		{
			return;
		}
		// Increase asks for target + 0.1 with 2.0 as the second argument.
		var r = UPSAdjuster.TrySetTargetSimMul(targetSimSpeed + 0.1, 2.0f);
		if (r) targetSimSpeed += 0.1;

		simSpeedAdjustCanvas.gameObject.SetActive(true);
		handleSimSpeedLogic = 1;
		simSpeedValueText.text = targetSimSpeed.ToString("F1") + "x";
		simSpeedTarValueText.text = targetSimSpeed.ToString("F1") + "x";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetSimSpeed(double speed)
    {
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RevertSimSpeed()
	{
		UPSAdjuster.ResetTargetSimMul();
		simSpeedAdjustCanvas.gameObject.SetActive(false);
	}
}
