/*
 * A popup window with a title, a message and one to three buttons. Show opens one with the given
 * texts; a click on a button runs the response given for it (if any) and closes the box. type is
 * the kind of box the caller asks for (kept for the window's look).
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIMessageBox : MonoBehaviour
{
	public delegate void Response();

	private static readonly List<UIMessageBox> openedBoxes = new List<UIMessageBox>();

	public Text titleText;

	public Text messageText;

	public Button[] buttons;

	public int type;

	[NonSerialized]
	public UIMessageBox.Response[] responses;

	public bool isOpened
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return UIMessageBox.openedBoxes.Contains(this);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static UIMessageBox Show(string title, string message, string btn1Text, int type)
	{
		return UIMessageBox.Open(title, message, new string[] { btn1Text }, type, new UIMessageBox.Response[1]);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static UIMessageBox Show(string title, string message, string btn1Text, string btn2Text, int type, UIMessageBox.Response response1, UIMessageBox.Response response2)
	{
		return UIMessageBox.Open(title, message, new string[] { btn1Text, btn2Text }, type, new UIMessageBox.Response[] { response1, response2 });
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static UIMessageBox Show(string title, string message, string btn1Text, string btn2Text, string btn3Text, int type, UIMessageBox.Response response1, UIMessageBox.Response response2, UIMessageBox.Response response3)
	{
		return UIMessageBox.Open(title, message, new string[] { btn1Text, btn2Text, btn3Text }, type, new UIMessageBox.Response[] { response1, response2, response3 });
	}

	// A box that asks the question (as its title) with two buttons.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static UIMessageBox Show(string title, string btn1Text, string btn2Text, int type, UIMessageBox.Response response1, UIMessageBox.Response response2)
	{
		return UIMessageBox.Open(title, string.Empty, new string[] { btn1Text, btn2Text }, type, new UIMessageBox.Response[] { response1, response2 });
	}

	// A box with the first button and one confirm button for each further response.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static UIMessageBox Show(string title, string message, string btn1Text, int type, UIMessageBox.Response response1, UIMessageBox.Response[] moreResponses)
	{
		int more = (moreResponses != null) ? moreResponses.Length : 0;
		string[] texts = new string[1 + more];
		UIMessageBox.Response[] responses = new UIMessageBox.Response[1 + more];
		texts[0] = btn1Text;
		responses[0] = response1;
		for (int i = 0; i < more; i++)
		{
			texts[1 + i] = "确定".Translate();
			responses[1 + i] = moreResponses[i];
		}
		return UIMessageBox.Open(title, message, texts, type, responses);
	}

	// Builds the box: "UIMessageBox" with "title", "message" and "button-N" (each with its "text").
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static UIMessageBox Open(string title, string message, string[] buttonTexts, int type, UIMessageBox.Response[] responses)
	{
		GameObject gameObject = new GameObject("UIMessageBox", new Type[] { typeof(RectTransform) });
		UIMessageBox uimessageBox = gameObject.AddComponent<UIMessageBox>();
		uimessageBox.type = type;
		uimessageBox.responses = responses;
		uimessageBox.titleText = UIMessageBox.AddText(gameObject.transform, "title", title);
		uimessageBox.messageText = UIMessageBox.AddText(gameObject.transform, "message", message);
		uimessageBox.buttons = new Button[buttonTexts.Length];
		for (int i = 0; i < buttonTexts.Length; i++)
		{
			GameObject gameObject2 = new GameObject("button-" + i.ToString(), new Type[] { typeof(RectTransform) });
			gameObject2.transform.SetParent(gameObject.transform, false);
			gameObject2.AddComponent<Image>();
			Button button = gameObject2.AddComponent<Button>();
			UIMessageBox.AddText(gameObject2.transform, "text", buttonTexts[i]);
			int index = i;
			button.onClick.AddListener(delegate
			{
				uimessageBox.OnButtonClick(index);
			});
			uimessageBox.buttons[i] = button;
		}
		UIMessageBox.openedBoxes.Add(uimessageBox);
		return uimessageBox;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static Text AddText(Transform parent, string name, string text)
	{
		GameObject gameObject = new GameObject(name, new Type[] { typeof(RectTransform) });
		gameObject.transform.SetParent(parent, false);
		Text text2 = gameObject.AddComponent<Text>();
		text2.text = text ?? "";
		return text2;
	}

	// Runs the response of the button and closes the box.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonClick(int index)
	{
		if (!this.isOpened)
		{
			return;
		}
		UIMessageBox.Response response = (this.responses != null && index < this.responses.Length) ? this.responses[index] : null;
		this.CloseBox();
		if (response != null)
		{
			response();
		}
	}

	// Opens a box with two buttons; the answer gets the index of the button clicked (0 or 1).
	[MethodImpl(MethodImplOptions.NoInlining)]
	public UIMessageBox Show(string title, string message, string btn1Text, string btn2Text, int type, Action<int> answer)
	{
		return UIMessageBox.Show(title, message, btn1Text, btn2Text, type, delegate
		{
			if (answer != null)
			{
				answer(0);
			}
		}, delegate
		{
			if (answer != null)
			{
				answer(1);
			}
		});
	}

	// Closes the box given, if it is still open.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CloseProgressive(UIMessageBox box)
	{
		if (box != null && box.isOpened)
		{
			box.CloseBox();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CloseBox()
	{
		UIMessageBox.openedBoxes.Remove(this);
		UnityEngine.Object.Destroy(base.gameObject);
	}

	// The answer given to PopupOkCancel when the ok button is clicked (cancel gives ItemCancel).
	public const int ItemOK = 1;

	public const int ItemCancel = 0;

	// A box with a cancel and an ok button; the answer gets ItemCancel or ItemOK.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static UIMessageBox PopupOkCancel(string title, string message, Action<int> answer)
	{
		return UIMessageBox.Show(title, message, "取消".Translate(), "确定".Translate(), 1, delegate
		{
			answer?.Invoke(UIMessageBox.ItemCancel);
		}, delegate
		{
			answer?.Invoke(UIMessageBox.ItemOK);
		});
	}

	// Closes the last box opened, when it is still open (a clicked box has closed itself).
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void Close(int answer)
	{
		if (UIMessageBox.openedBoxes.Count > 0)
		{
			UIMessageBox.openedBoxes[UIMessageBox.openedBoxes.Count - 1].CloseBox();
		}
	}

	// The kind of box an information popup asks for.
	public const int INFO = 0;

	// The box's kind, as given to Show.
	public int form
	{
		get
		{
			return this.type;
		}
	}

	// A box with two buttons whose first runs the response given (the second closes it).
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static UIMessageBox Show(string title, string message, string btn1Text, string btn2Text, int type, UIMessageBox.Response response1)
	{
		return UIMessageBox.Show(title, message, btn1Text, btn2Text, type, response1, null);
	}

	// A box with cancel and confirm buttons; delay and timeout are the times it waits (kept for the look).
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static UIMessageBox ShowTimeout(string title, string message, float delay, float timeout, UIMessageBox.Response cancel, UIMessageBox.Response confirm)
	{
		return UIMessageBox.Open(title, message, new string[] { "取消".Translate(), "确定".Translate() }, 0, new UIMessageBox.Response[] { cancel, confirm });
	}

	// Answers yes: runs the second (confirm) button's response.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CallYes()
	{
		this.OnButtonClick(1);
	}
}
