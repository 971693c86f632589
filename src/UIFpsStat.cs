/*
 * Measures frame and update rates and builds two debug readouts: a timing line from
 * FrameTimeSystem, and a rate line that mixes locally measured fps and ups with FrameLogicLimiter
 * figures. Update does the measuring and fills the StringBuilders, raising timeTextChanged and
 * fpsTextChanged. LateUpdate copies a changed builder into its Text and lowers the flag, so each
 * Text is written at most once per frame. Awake starts the HighStopwatch that every elapsed-time
 * counter reads, so it must run before Update. The static custom-fps and clock-mode fields are
 * shared by all instances.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public partial class UIFpsStat : ManualBehaviour
{
	/// <summary>
	/// Starts the stopwatch before any counter is sampled; with both counters at 0, the first rate
	/// window is measured from start-up.
	/// </summary>
	public void Awake()
	{
		this.watch = new HighStopwatch();
		this.watch.Begin();
		this.counter_f = 0L;
		this.lastCounter_f = 0L;
	}

	public void Start()
	{
		// frame_u starts at 1 and is compared with lastframe_u, so their difference counts the
		// Update calls in the current window.
		this.frame_u = 1;
		this.lastframe_f = FrameLogicLimiter.logicFrameCount;
		// A right-click on the real-time button toggles the 24-hour clock flag.
		this.realTimeFormatBtn.onRightClick += this.OnRealTimeFormatBtnClick;
	}

	/// <summary>
	/// Zeroes the shown rates and restarts the measuring window at the current counter, so time
	/// spent disabled does not leak into the next average.
	/// </summary>
	public void OnEnable()
	{
		this.fps = 0f;
		this.ups = 0f;
		this.lastCounter_f = this.counter_f;
		this.lastCounter_u = this.counter_f;
	}

	public void Update()
	{
		if (this.lastframe_f == GameMain.fixedFrameCount)
		{
			this.lastframe_f = FrameLogicLimiter.logicFrameCount;
		}
		this.counter_f = this.watch.Duration;
		// num is the stopwatch time elapsed since the current rate window began.
		long num = this.counter_f - this.lastCounter_f;
		// num2 is how far the logic frame has run past threshold. The loop runs once per whole
		// step while num2 stays within 0..fixedFrameCount + 1, subtracting 1 each pass. For
		// example, logicFrame 12.5 and threshold 10 give num2 = 2.5, so passes run at 2.5, 1.5 and
		// 0.5 and stop at -0.5. If num2 starts above fixedFrameCount + 1, the loop is skipped and
		// threshold does not move.
		float num2 = (float)(FrameLogicLimiter.logicFrame - this.threshold);
		while (num2 >= 0f && num2 <= (float)(GameMain.fixedFrameCount + 1))
		{
			float num3;
			if (num2 < 0f)
			{
				num3 = 0f;
			}
			else
			{
				// Scales the remaining overshoot by fixedFrameCount; for example, 1.5 / 3 gives
				// 0.5.
				num3 = num2 / (float)GameMain.fixedFrameCount;
			}
			double time = this.UpdateTime();
			// Takes half of the last frame's unscaled time, as returned by UpdateTime, off the
			// window's elapsed time.
			double realtime_per_frame = (double)num - time * 0.5;
			double num4 = (double)num3 * (double)(num - this.lastCounter_f) * 10000.0;
			// coldDuration is read before and after AddTimeCost, so num5 ends up as the growth
			// caused by this pass. It stays 0 while time is frozen or the game is quitting,
			// because no cost is added then.
			double num5 = this.timeSystem.coldDuration;
			if (!GameMain.isTimeFreeze && !UIQuestionDialog.isQuitting)
			{
				this.timeSystem.AddTimeCost(realtime_per_frame, num4);
			}
			num5 = this.timeSystem.coldDuration - num5;
			// showTickDetail 0 or 1 shows that coldDuration growth as the tick cost; any other
			// value, including the default 2, shows timeSystem.logicDuration instead.
			if (this.showTickDetail == 0 || this.showTickDetail == 1)
			{
				// Setting Length to 0 empties the builder in place so it is reused instead of
				// reallocated.
				this.timeText.Length = 0;
				StringBuilder o = this.timeText;
				DateTime realtimeSinceStartup = this.timeSystem.realtimeSinceStartup;
				// Wall clock as HH:mm:ss followed by milliseconds padded to three digits, for
				// example 09:05:07    042.
				o.Append(realtimeSinceStartup.Hour.ToString("D2") + ":");
				StringBuilder o2 = this.timeText;
				DateTime realtimeSinceStartup2 = this.timeSystem.realtimeSinceStartup;
				o2.Append(realtimeSinceStartup2.Minute.ToString("D2") + ":");
				StringBuilder o3 = this.timeText;
				DateTime realtimeSinceStartup3 = this.timeSystem.realtimeSinceStartup;
				o3.Append(realtimeSinceStartup3.Second.ToString("D2") + "    ");
				StringBuilder o4 = this.timeText;
				DateTime realtimeSinceStartup4 = this.timeSystem.realtimeSinceStartup;
				o4.Append(realtimeSinceStartup4.Millisecond.ToString("D3") + "    ");
				this.timeText.Append("[");
				// {0,-9:F3} left-aligns the value in 9 columns with three decimals, so 1.5 becomes
				// "1.500" followed by four spaces.
				this.timeText.AppendFormat("{0,-9:F3}", num5);
				this.timeText.Append("ms/");
				this.timeText.AppendFormat("{0,-9:F3}", (double)((float)realtime_per_frame * 0.0001f * num3 * 2f));
				this.timeText.Append("ms]");
				this.timeText.Append("    ");
				// Red when this pass's cost exceeded maxAllocatedMsPerTick, white otherwise.
				this.timeText.Append((num5 > (double)this.timeSystem.maxAllocatedMsPerTick) ? "<color=#FF0000FF>±" : "<color=#FFFFFFFF>±");
				StringBuilder o5 = this.timeText;
				double maxAllocatedMsPerTick = this.timeSystem.maxAllocatedMsPerTick;
				o5.Append(maxAllocatedMsPerTick.ToString("F1"));
				this.timeText.Append("</color>");
				this.timeText.Append("    ");
				// Red when the cost is below increasedTheoricTimeUPS + 0.1. The number after it is
				// the cost divided by fixedDeltaTimeMs; for example, 8 over 16.667 gives 0.480.
				this.timeText.Append((num5 < this.timeSystem.increasedTheoricTimeUPS + 0.1) ? "<color=#FF0000FF>" : "<color=#FFFFFFFF>");
				this.timeText.Append((num5 / this.timeSystem.fixedDeltaTimeMs).ToString("F3"));
				this.timeText.Append("</color>");
			}
			else
			{
				this.timeText.Length = 0;
				StringBuilder o6 = this.timeText;
				DateTime realtimeSinceStartup5 = this.timeSystem.realtimeSinceStartup;
				o6.Append(realtimeSinceStartup5.Hour.ToString("D2") + ":");
				StringBuilder o7 = this.timeText;
				DateTime realtimeSinceStartup6 = this.timeSystem.realtimeSinceStartup;
				o7.Append(realtimeSinceStartup6.Minute.ToString("D2") + ":");
				StringBuilder o8 = this.timeText;
				DateTime realtimeSinceStartup7 = this.timeSystem.realtimeSinceStartup;
				o8.Append(realtimeSinceStartup7.Second.ToString("D2") + "    ");
				StringBuilder o9 = this.timeText;
				DateTime realtimeSinceStartup8 = this.timeSystem.realtimeSinceStartup;
				o9.Append(realtimeSinceStartup8.Millisecond.ToString("D3") + "    ");
				this.timeText.Append("[");
				// F3 always yields at least five characters, so the width of 3 adds no padding
				// here.
				this.timeText.AppendFormat("{0,-3:F3}", this.timeSystem.logicDuration);
				this.timeText.Append("ms/");
				this.timeText.AppendFormat("{0,-3:F3}", (double)((float)realtime_per_frame * 0.0001f));
				this.timeText.Append("ms]");
				this.timeText.Append("    ");
				this.timeText.Append((this.timeSystem.logicDuration > this.timeSystem.maxAllocatedMsPerTick) ? "<color=#FF0000FF>±" : "<color=#FFFFFFFF>±");
				this.timeText.Append(this.timeSystem.maxAllocatedMsPerTick.ToString("F1"));
				this.timeText.Append("</color>");
				this.timeText.Append("    ");
				this.timeText.Append((this.timeSystem.logicDuration < this.timeSystem.increasedTheoricTimeUPS + 0.1) ? "<color=#FF0000FF>" : "<color=#FFFFFFFF>");
				this.timeText.Append((this.timeSystem.logicDuration / this.timeSystem.fixedDeltaTimeMs).ToString("F3"));
				this.timeText.Append("</color>");
			}
			this.timeTextChanged = true;
			// Only logs the condition; the pass carries on.
			if (float.IsInfinity((float)FrameLogicLimiter.logicFrame))
			{
				Console.WriteLine("Out of logic frame counter");
			}
			// Each pass moves threshold on by gameTickPerFrame; num2 is not recomputed from it
			// inside the loop.
			this.threshold += this.timeSystem.gameTickPerFrame * 1.0;
			int logicFrameCount = FrameLogicLimiter.logicFrameCount;
			// The rate text is rebuilt at most once per logic frame count, however many passes
			// run, while fpsTextChanged is raised on every pass.
			if (logicFrameCount != this.lastTextFrame_f)
			{
				this.lastTextFrame_f = logicFrameCount;
				this.fpsText1.Length = 0;
				// First line: this component's own averaged fps and ups beside the limiter's real
				// and target values; the last UPS target is 120 or 60, following
				// GameMain.is120UPSFlag.
				this.fpsText1.Append("FPS: ");
				this.fpsText1.Append("<color=#AACCFF>");
				this.fpsText1.Append(this.fps.ToString("F1"));
				this.fpsText1.Append("</color>");
				this.fpsText1.Append("(");
				this.fpsText1.Append(FrameLogicLimiter.realFPS.ToString("F1"));
				this.fpsText1.Append("/");
				this.fpsText1.Append(FrameLogicLimiter.targetFPS.ToString("F1"));
				this.fpsText1.Append(")    UPS: ");
				this.fpsText1.Append("<color=#AACCFF>");
				this.fpsText1.Append(this.ups.ToString("F2"));
				this.fpsText1.Append("</color>");
				this.fpsText1.Append("(");
				this.fpsText1.Append(FrameLogicLimiter.realUPS.ToString("F1"));
				this.fpsText1.Append("/");
				this.fpsText1.Append(this.timeSystem.increasedTheoricTimeUPS.ToString("F1"));
				this.fpsText1.Append("/");
				this.fpsText1.Append((GameMain.is120UPSFlag ? 120f : 60f).ToString("F1"));
				this.fpsText1.Append(")");
				if (FrameLogicLimiter.useTimeRenderer)
				{
					this.fpsText1.Append("  ");
					this.fpsText1.Append("高级渲染模式");
					this.fpsText1.Append(" ");
					this.fpsText1.Append(TimeRenderer.timing.ToString("F1"));
					this.fpsText1.Append("/");
					this.fpsText1.Append(TimeRenderer.timingTarget.ToString("F1"));
				}
				// The second line repeats the layout with FrameLogicLimiter's own fps and ups and
				// the time system's actual target FPS.
				this.fpsText1.Append("\n\n");
				this.fpsText1.Append("FPS: ");
				this.fpsText1.Append("<color=#AACCFF>");
				this.fpsText1.Append(FrameLogicLimiter.fps.ToString("F1"));
				this.fpsText1.Append("</color>");
				this.fpsText1.Append("(");
				this.fpsText1.Append(FrameLogicLimiter.realFPS.ToString("F1"));
				this.fpsText1.Append("/");
				this.fpsText1.Append(this.timeSystem.actualTargetFPS.ToString("F1"));
				this.fpsText1.Append(")    UPS: ");
				this.fpsText1.Append("<color=#AACCFF>");
				this.fpsText1.Append(FrameLogicLimiter.ups.ToString("F2"));
				this.fpsText1.Append("</color>");
				this.fpsText1.Append("(");
				this.fpsText1.Append(FrameLogicLimiter.realUPS.ToString("F1"));
				this.fpsText1.Append("/");
				this.fpsText1.Append(this.timeSystem.increasedTheoricTimeUPS.ToString("F1"));
				this.fpsText1.Append("/");
				this.fpsText1.Append(FrameLogicLimiter.targetUPS.ToString("F1"));
				this.fpsText1.Append(")");
				if (FrameLogicLimiter.useTimeRenderer)
				{
					this.fpsText1.Append("  ");
					this.fpsText1.Append("高级渲染模式");
					this.fpsText1.Append(" ");
					this.fpsText1.Append(TimeRenderer.timing.ToString("F1"));
					this.fpsText1.Append("/");
					this.fpsText1.Append(TimeRenderer.timingTarget.ToString("F1"));
				}
				// With the custom no-input rate on, its set and measured values are appended.
				if (UIFpsStat.customFPSEnable)
				{
					this.fpsText1.Append(" ");
					this.fpsText1.Append("NI");
					this.fpsText1.Append(UIFpsStat.minNoInputFpsSet.ToString("F1"));
					this.fpsText1.Append("/");
					this.fpsText1.Append(UIFpsStat.minNoInputFps.ToString("F1"));
				}
			}
			this.fpsTextChanged = true;
			num2 -= 1f;
		}
		// frame_u counts every Update call, not only the loop's passes.
		this.lastCounter_u = num;
		this.frame_u++;
		// Once 500 stopwatch units have passed, both rates are recomputed over the window and the
		// window restarts. For example, 30 logic frames over 500 units give num6 = 501 × 0.001 =
		// 0.501 and fps ≈ 59.9. The +1 keeps the divisor above zero.
		if (this.watch.Duration - this.lastCounter_f >= 500L)
		{
			float num6 = (float)(this.watch.Duration - this.lastCounter_f + 1L) * 0.001f;
			this.fps = (float)(FrameLogicLimiter.logicFrameCount - this.lastframe_f) / num6;
			this.ups = (float)(this.frame_u - this.lastframe_u) / num6;
			this.lastframe_f = FrameLogicLimiter.logicFrameCount;
			this.lastframe_u = this.frame_u;
			this.lastCounter_f = this.watch.Duration;
		}
	}

	/// <summary>
	/// Both sliders only refresh the label from the static settings; sv is not read.
	/// </summary>
	public void OnSlider1Change(float sv)
	{
		this.fpsSettingValueText.text = string.Concat(new string[]
		{
			"最低 ",
			UIFpsStat.minNoInputFpsSet.ToString("0.0"),
			" FPS / 每分钟上限 ",
			UIFpsStat.minNoInputFpsMinLimit.ToString("0.0"),
			" FPS"
		});
	}

	public void OnSlider2Change(float sv)
	{
		this.fpsSettingValueText.text = string.Concat(new string[]
		{
			"最低 ",
			UIFpsStat.minNoInputFpsSet.ToString("0.0"),
			" FPS / 每分钟上限 ",
			UIFpsStat.minNoInputFpsMinLimit.ToString("0.0"),
			" FPS"
		});
	}

	public void OnFPSSettingButtonClick(int obj)
	{
		// Flips the settings group's own activeSelf state.
		this.fpsSettingGroup.gameObject.SetActiveEx(!this.fpsSettingGroup.gameObject.activeSelf);
	}

	public void OnRealTimeFormatBtnClick(int obj)
	{
		// Flips this instance's clock mode and copies it into the static twentyfourhmode shared by
		// every instance.
		this.twentyfour_h_clock = !this.twentyfour_h_clock;
		UIFpsStat.twentyfourhmode = this.twentyfour_h_clock;
	}

	[SerializeField]
	public Text timeTextComp;

	[SerializeField]
	public Text realTimeTextComp;

	[SerializeField]
	public UIButton realTimeFormatBtn;

	[SerializeField]
	public Text fpsTextLabel;

	[SerializeField]
	public Text fpsTextComp;

	[SerializeField]
	public UIButton fpsSettingButton;

	[SerializeField]
	public RectTransform fpsSettingGroup;

	[SerializeField]
	public Slider fpsSettingSlider1;

	[SerializeField]
	public Slider fpsSettingSlider2;

	[SerializeField]
	public Text fpsSettingValueText;

	[SerializeField]
	public UIButton fpsSettingTips;

	[SerializeField]
	public Text changeUpsTips;

	public HighStopwatch watch;

	public long counter_f;

	public long lastCounter_f;

	public long lastCounter_u;

	/// <summary>
	/// Logic-frame position up to which Update has already run its passes.
	/// </summary>
	public double threshold;

	public int frame_u;

	public int lastframe_f;

	public int lastTextFrame_f;

	public int lastframe_u;

	public float fps;

	public float ups;

	[HideInInspector]
	public bool showFPS = false;

	/// <summary>
	/// Chooses the timing-line layout in Update: 0 or 1 for the coldDuration growth, anything else
	/// for logicDuration.
	/// </summary>
	public int showTickDetail = 2;

	public const int kHistCnt = 10;

	public float[] upsArr = new float[10];

	public float upsSum;

	public int upscnt;

	public bool twentyfour_h_clock = true;

	public StringBuilder timeText = new StringBuilder();

	public StringBuilder timeTextTD = new StringBuilder();

	public StringBuilder timeTextTN = new StringBuilder();

	public StringBuilder amRealTimeText = new StringBuilder();

	public StringBuilder pmRealTimeText = new StringBuilder();

	public StringBuilder twentyfourRealTimeText = new StringBuilder();

	public StringBuilder fpsText1 = new StringBuilder();

	public StringBuilder fpsText2 = new StringBuilder();

	public StringBuilder fpsText3 = new StringBuilder();

	public bool timeTextChanged;

	public bool fpsTextChanged;

	public string lagText;

	public float lagTextTime;

	public float showing_ups;

	public bool event_lock;

	public bool showFPSSetting;

	public float showFPSSettingTime;

	// The time the frames and ticks cost.
	public FrameTimeSystem timeSystem = new FrameTimeSystem();

	// The custom frame rate while there is no input: whether it is on, the rate measured, the rate set and its floor.
	public static bool customFPSEnable;

	public static float minNoInputFps;

	public static float minNoInputFpsSet = 10f;

	public static float minNoInputFpsMinLimit = 1f;

	// The real-time clock shows 24 hours.
	public static bool twentyfourhmode = true;

	// The time of the last frame, in ms.
	public double UpdateTime()
	{
		// Uses unscaled time, so a changed Time.timeScale does not alter it.
		return (double)Time.unscaledDeltaTime * 1000.0;
	}

	// The texts built in Update are shown.
	public void LateUpdate()
	{
		// LateUpdate runs after every Update in the frame, so the Text gets the builder's final
		// contents; the flags keep ToString from allocating when nothing changed.
		if (this.timeTextChanged)
		{
			this.timeTextComp.text = this.timeText.ToString();
			this.timeTextChanged = false;
		}
		if (this.fpsTextChanged)
		{
			this.fpsTextComp.text = this.fpsText1.ToString();
			this.fpsTextChanged = false;
		}
	}
}
