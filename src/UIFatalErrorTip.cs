/*
 * Shows fatal errors and failed assertions in an on-screen tip and counts how many have arrived.
 * Errors raised on the main thread go straight to ShowError or ShowAssertionFailed. Other threads
 * call the Threaded variants, which park the latest message in shared fields under
 * threadStringMutex. CheckThreadLogs then drains each slot through the Get methods, writes it to
 * the console and shows it. _OnCreate must run before any threaded call, because it creates the
 * mutex; the single instance sits in a static field that ClearError sets to null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Scripting;

public class UIFatalErrorTip : ManualBehaviour
{
	public override void _OnCreate()
	{
		// The reset button only calls Log.zip; it leaves the count and the shown text as they are.
		this.resetButton.onClick += this.OnResetButtonClick;
		this.threadStringMutex = new Mutex();
		Log.NEventDisable(new NEvent.EType[]
		{
			NEvent.EType.FatalError
		});
		Log.NEventDisable(new NEvent.EType[]
		{
			NEvent.EType.AssertionFailed
		});
	}

	public override void _OnDestroy()
	{
	}

	public override bool _OnInit()
	{
		return true;
	}

	public override void _OnFree()
	{
	}

	public override void _OnRegEvent()
	{
	}

	public override void _OnUnregEvent()
	{
	}

	public override void _OnOpen()
	{
	}

	public override void _OnClose()
	{
	}

	public static void ClearError()
	{
		UIFatalErrorTip.instance = null;
	}

	/// <summary>
	/// Static accessor for the one tip: reads and writes go straight to _instance, and nothing is
	/// created on first use.
	/// </summary>
	public static UIFatalErrorTip instance
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return UIFatalErrorTip._instance;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			UIFatalErrorTip._instance = value;
		}
	}

	public void OnResetButtonClick(int obj)
	{
		Log.zip();
	}

	/// <summary>
	/// The first error fills all three tip lines and clears cntText. Each later error only replaces
	/// tipText0 with the running count, so the third call shows a count of 3. The log text is
	/// replaced every time, so only the latest error stays visible.
	/// </summary>
	public void ShowError(string errorString, string stackTrace)
	{
		// Stops the camera from being reset once an error is shown; nothing in this class turns it
		// back on.
		GameCamera.m_EnableResetCamera = false;
		if (this.count == 0)
		{
			this.count++;
			this.tipText0.text = "章鱼那颗心，没有办法！".Translate();
			this.tipText1.text = "按这里会自动记录和发送编号".Translate();
			this.tipText2.text = "会直接打开草稿文件夹喵！点一下发送开始喵".Translate();
			this.cntText.text = "".Translate();
		}
		else
		{
			this.count++;
			this.tipText0.text = ("错误数量 " + this.count).Translate();
		}
		// The error and the stack trace are joined with no separator.
		this.errorLogText.text = "报错输出 " + errorString + stackTrace;
	}

	/// <summary>
	/// Takes the same steps as ShowError and shares its count, so errors and assertions add up to
	/// one total.
	/// </summary>
	public void ShowAssertionFailed(string errorString, string stackTrace)
	{
		GameCamera.m_EnableResetCamera = false;
		if (this.count == 0)
		{
			this.count++;
			this.tipText0.text = "章鱼那颗心，没有办法！".Translate();
			this.tipText1.text = "按这里会自动记录和发送编号".Translate();
			this.tipText2.text = "会直接打开草稿文件夹喵！点一下发送开始喵".Translate();
			this.cntText.text = "".Translate();
		}
		else
		{
			this.count++;
			this.tipText0.text = ("错误数量 " + this.count).Translate();
		}
		this.errorLogText.text = "报错输出 " + errorString + stackTrace;
	}

	/// <summary>
	/// Callable from any thread, because it only stores the message and raises the flag under the
	/// mutex; the UI Text is touched later by CheckThreadLogs. A second call before the slot is
	/// drained overwrites the first message.
	/// </summary>
	public void ShowErrorThreaded(string errorString, string stackTrace)
	{
		this.threadStringMutex.WaitOne();
		this.showError_ErrorStringThreaded = errorString;
		this.showError_StackTraceThreaded = stackTrace;
		this.erroredThreaded = true;
		this.threadStringMutex.ReleaseMutex();
	}

	public void ShowAssertionFailedThreaded(string errorString, string stackTrace)
	{
		this.threadStringMutex.WaitOne();
		this.showAssertionFailed_ErrorStringThreaded = errorString;
		this.showAssertionFailed_StackTraceThreaded = stackTrace;
		this.assertionFailedThreaded = true;
		this.threadStringMutex.ReleaseMutex();
	}

	/// <summary>
	/// Hands out each stored error at most once. With the flag down it returns false and both outs
	/// stay null; otherwise it copies the strings and lowers the flag while still holding the
	/// mutex. Both exit paths release the mutex they took.
	/// </summary>
	public bool GetErrorThreaded(out string errorString, out string stackTrace)
	{
		errorString = null;
		stackTrace = null;
		this.threadStringMutex.WaitOne();
		if (!this.erroredThreaded)
		{
			this.threadStringMutex.ReleaseMutex();
			return false;
		}
		errorString = this.showError_ErrorStringThreaded;
		stackTrace = this.showError_StackTraceThreaded;
		this.erroredThreaded = false;
		this.threadStringMutex.ReleaseMutex();
		return true;
	}

	public bool GetAssertionFailedThreaded(out string errorString, out string stackTrace)
	{
		errorString = null;
		stackTrace = null;
		this.threadStringMutex.WaitOne();
		if (!this.assertionFailedThreaded)
		{
			this.threadStringMutex.ReleaseMutex();
			return false;
		}
		errorString = this.showAssertionFailed_ErrorStringThreaded;
		stackTrace = this.showAssertionFailed_StackTraceThreaded;
		this.assertionFailedThreaded = false;
		this.threadStringMutex.ReleaseMutex();
		return true;
	}

	/// <summary>
	/// Drains the error slot first, then the assertion slot; each yields at most one message per
	/// call.
	/// </summary>
	public void CheckThreadLogs()
	{
		string errorString = null;
		string stackTrace = null;
		if (this.GetErrorThreaded(out errorString, out stackTrace))
		{
			Console.WriteLine(errorString + stackTrace);
			this.ShowError(errorString, stackTrace);
		}
		if (this.GetAssertionFailedThreaded(out errorString, out stackTrace))
		{
			Console.WriteLine(errorString + stackTrace);
			this.ShowAssertionFailed(errorString, stackTrace);
		}
	}

	/// <summary>
	/// Null or empty text is returned unchanged; anything else goes to Truncate with a limit of
	/// 500.
	/// </summary>
	public string EllipsisText(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return text;
		}
		return text.Truncate(500, true);
	}

	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public Text tipText0;

	[SerializeField]
	public Text tipText1;

	[SerializeField]
	public Text tipText2;

	[SerializeField]
	public Text errorLogText;

	[SerializeField]
	public Text cntText;

	[SerializeField]
	public UIButton resetButton;

	private static UIFatalErrorTip _instance;

	/// <summary>
	/// Number of errors and assertions shown so far; 0 means the tip lines still need their first
	/// fill.
	/// </summary>
	public int count;

	/// <summary>
	/// Guards the four threaded strings and the two flags below.
	/// </summary>
	public Mutex threadStringMutex;

	public string showError_ErrorStringThreaded;

	public string showError_StackTraceThreaded;

	public string showAssertionFailed_ErrorStringThreaded;

	public string showAssertionFailed_StackTraceThreaded;

	public bool erroredThreaded;

	public bool assertionFailedThreaded;

	[NonSerialized]
	public ManualCoroutineRunner manualCoroutineRunner = new ManualCoroutineRunner();
}
