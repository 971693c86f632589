/*
 * The game's button: a pointer target that raises onClick (left button) or onRightClick (right
 * button) with its data, unless it is disabled or the UnityEngine.UI.Button it drives is not
 * interactable. Listeners are added with += / -= or AddListener / RemoveListener / SetListener.
 * highlighted and disabled are states the window sets; each transition fades its graphic toward
 * the colour of the current state (disabled, pressed, highlighted, pointer over, normal), stepped
 * for every live button by the static Tween that the UI runner calls once a frame. tips holds the
 * settings of the tooltip the button shows. OnPointerDownFunc and OnPointerEnterFunc get the data when
 * the left button goes down on it and when the pointer enters it; OnButtonClick0 is the listener that
 * relays a click of the driven Button as the button's left click.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIButton : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
	// The raycaster and camera of the canvas the button is on, which a menu looks up when it first needs them.
	[NonSerialized]
	public UnityEngine.UI.GraphicRaycaster graphicRaycaster;

	[NonSerialized]
	public Camera eventCamera;

	public class AudioSettings {}
	// The listeners of one of the button's events; each gets the button's data.
	[Serializable]
	public class ClickEvent
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddListener(Action<int> call)
		{
			this.calls = (Action<int>)Delegate.Combine(this.calls, call);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveListener(Action<int> call)
		{
			this.calls = (Action<int>)Delegate.Remove(this.calls, call);
		}

		// The call becomes the only listener.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetListener(Action<int> call)
		{
			this.calls = call;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveAllListeners()
		{
			this.calls = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Invoke(int data)
		{
			Action<int> action = this.calls;
			if (action != null)
			{
				action(data);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UIButton.ClickEvent operator +(UIButton.ClickEvent e, Action<int> call)
		{
			if (e == null)
			{
				e = new UIButton.ClickEvent();
			}
			e.AddListener(call);
			return e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UIButton.ClickEvent operator -(UIButton.ClickEvent e, Action<int> call)
		{
			if (e != null)
			{
				e.RemoveListener(call);
			}
			return e;
		}

		[NonSerialized]
		private Action<int> calls;
	}

	// The tooltip of a button: title and text (keys, translated when shown), the corner of the
	// button it is put at, its offset from there, its size and the hover time before it shows.
	[Serializable]
	public class TipSetting
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TipSetting()
		{
		}

		// With defaults: the common tooltip look.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TipSetting(bool defaults)
		{
			if (defaults)
			{
				this.corner = 3;
				this.offset = new Vector2(0f, -10f);
				this.width = 200;
				this.delay = 0.4f;
			}
		}

		public string tipTitle = "";

		// The tip's text, set by the code that shows the button (null until then).
		[NonSerialized]
		public string tipText;

		public string textTran = "";

		public int corner;

		public Vector2 offset;

		public int width;

		public int height;

		public float delay;
	}

	// A graphic of the button and its colour in each state.
	[Serializable]
	public class Transition
	{
		// Moves the shown colour toward the colour of the button's state: at once when fade is 0,
		// otherwise by this frame's share of fade seconds.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyColor(float fade)
		{
			if (this.targetGraphic == null)
			{
				return;
			}
			Color color = this.targetColor;
			if (fade > 0f)
			{
				color = Color.Lerp(this.targetGraphic.color, this.targetColor, Mathf.Clamp01(Time.unscaledDeltaTime / fade));
			}
			this.targetGraphic.color = color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetState(UIButton button)
		{
			if (button.disabled)
			{
				this.targetColor = this.disabledColor;
			}
			else if (button.isPointerDown && button.isPointerEnter)
			{
				this.targetColor = this.pressedColor;
			}
			else if (button.highlighted)
			{
				this.targetColor = this.highlightedColor;
			}
			else if (button.isPointerEnter)
			{
				this.targetColor = this.mouseoverColor;
			}
			else
			{
				this.targetColor = this.normalColor;
			}
		}

		public Graphic targetGraphic;

		public Color normalColor = Color.white;

		public Color mouseoverColor = Color.white;

		public Color pressedColor = Color.white;

		public Color highlightedColor = Color.white;

		public Color disabledColor = Color.white;

		[NonSerialized]
		public Color targetColor = Color.white;
	}

	// Seconds a transition takes to fade to a new state.
	public const float kFadeTime = 0.1f;

	private static readonly List<UIButton> liveButtons = new List<UIButton>();

	public Button button;

	public int data;

	public bool highlighted;

	// The game menu's light button reads the state under this name.
	public bool Highlighted
	{
		get
		{
			return this.highlighted;
		}
		set
		{
			this.highlighted = value;
		}
	}

	public bool disabled;

	public UIButton.TipSetting tips = new UIButton.TipSetting();

	public UIButton.Transition[] transitions;

	public UIButton.ClickEvent onClick = new UIButton.ClickEvent();

	public UIButton.ClickEvent onRightClick = new UIButton.ClickEvent();

	// The left and right click events under the names the route entries use.
	public UIButton.ClickEvent OnL
	{
		get
		{
			return this.onClick;
		}
		set
		{
			this.onClick = value;
		}
	}

	public UIButton.ClickEvent OnR
	{
		get
		{
			return this.onRightClick;
		}
		set
		{
			this.onRightClick = value;
		}
	}

	// Raised when the pointer enters the button, with its data and the pointer event.
	public UIButton.HoverEvent onHover = new UIButton.HoverEvent();

	[Serializable]
	public class HoverEvent : UnityEngine.Events.UnityEvent<int, PointerEventData>
	{
	}

	// Listeners an owner sets for a double click, which it tells apart by its own timing.
	[NonSerialized]
	public Action<int> onDoubleClick;

	// A second set of highlight colours, dimmed by its multiplier.
	[Serializable]
	public class HighlightColors
	{
		public float multiplier = 1f;
	}

	public UIButton.HighlightColors highlightColors2 = new UIButton.HighlightColors();

	// The button is disabled while the Button it drives is not interactable or while any of the flags
	// is not 0.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateDisableState(params int[] disableFlags)
	{
		bool disable = this.button != null && !this.button.interactable;
		if (disableFlags != null)
		{
			foreach (int flag in disableFlags)
			{
				if (flag != 0)
				{
					disable = true;
				}
			}
		}
		if (disable != this.disabled)
		{
			this.disabled = disable;
			this.UpdateTransitions(UIButton.kFadeTime);
		}
	}

	// The mouse buttons, by their Input button index.
	public enum Mouse
	{
		Left = 0,
		Middle = 2
	}

	public enum ClickEventType
	{
		None,
		SingleClick
	}

	// How an item tip shows its item.
	public enum ItemTipType
	{
		Normal,
		Other
	}

	// A click of the mouse button (released this frame) where the condition holds.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static UIButton.ClickEventType CheckMouseClick(UIButton.Mouse mouse, bool condition)
	{
		if (condition && Input.GetMouseButtonUp((int)mouse))
		{
			return UIButton.ClickEventType.SingleClick;
		}
		return UIButton.ClickEventType.None;
	}

	// The button's graphic.
	public Image Image
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return base.GetComponent<Image>();
		}
	}

	// Clicks go through; setting it enables or disables the button (and the Button it drives).
	public bool interactable
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.IsClickable();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.disabled = !value;
			if (this.button != null)
			{
				this.button.interactable = value;
			}
		}
	}

	// The label of the button.
	public Text text;

	// The caption that an owner writes and recolours (the mask blocks show their bit value in it).
	public Text captionText;

	// The button's own rect, which an owner lays out.
	public RectTransform rectTrans;

	[NonSerialized]
	public Action<int> OnPointerDownFunc;

	[NonSerialized]
	public Action<int> OnPointerEnterFunc;

	// The frame of a left click that one of its two paths (the pointer handler, or the driven Button
	// through OnButtonClick0) raised and the other has yet to see: the other path of that click
	// raises nothing.
	[NonSerialized]
	private int pointerClickFrame = -1;

	[NonSerialized]
	private int buttonClickFrame = -1;

	[NonSerialized]
	public bool isPointerEnter;

	[NonSerialized]
	public bool isPointerDown;

	public bool isOverDown
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.isPointerEnter && this.isPointerDown;
		}
	}

	// Clicks go through: not disabled, and the driven Button (if any) is interactable.
	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool IsClickable()
	{
		return !this.disabled && (this.button == null || this.button.IsInteractable());
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnEnable()
	{
		if (!UIButton.liveButtons.Contains(this))
		{
			UIButton.liveButtons.Add(this);
		}
		this.UpdateTransitions(0f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDisable()
	{
		UIButton.liveButtons.Remove(this);
		this.isPointerEnter = false;
		this.isPointerDown = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerEnter(PointerEventData eventData)
	{
		this.isPointerEnter = true;
		if (this.OnPointerEnterFunc != null && !this.disabled)
		{
			this.OnPointerEnterFunc(this.data);
		}
		if (this.onHover != null && !this.disabled)
		{
			this.onHover.Invoke(this.data, eventData);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerExit(PointerEventData eventData)
	{
		this.isPointerEnter = false;
		this.isPointerDown = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerDown(PointerEventData eventData)
	{
		if (eventData == null || eventData.button == PointerEventData.InputButton.Left)
		{
			this.isPointerDown = true;
			if (this.OnPointerDownFunc != null && this.IsClickable())
			{
				this.OnPointerDownFunc(this.data);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerUp(PointerEventData eventData)
	{
		if (eventData == null || eventData.button == PointerEventData.InputButton.Left)
		{
			this.isPointerDown = false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerClick(PointerEventData eventData)
	{
		if (!this.IsClickable())
		{
			return;
		}
		if (eventData.button == PointerEventData.InputButton.Left)
		{
			if (this.buttonClickFrame == Time.frameCount)
			{
				this.buttonClickFrame = -1;
				return;
			}
			this.pointerClickFrame = Time.frameCount;
			this.onClick.Invoke(this.data);
		}
		else if (eventData.button == PointerEventData.InputButton.Right)
		{
			this.onRightClick.Invoke(this.data);
		}
	}

	// The listener of the driven Button's onClick: its click is this button's left click.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonClick0()
	{
		if (this.pointerClickFrame == Time.frameCount)
		{
			this.pointerClickFrame = -1;
			return;
		}
		if (!this.IsClickable())
		{
			return;
		}
		this.buttonClickFrame = Time.frameCount;
		this.onClick.Invoke(this.data);
	}

	// Shows the button as the chosen one of its group (or not).
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetHighlighted(bool highlighted)
	{
		this.highlighted = highlighted;
		this.UpdateTransitions(UIButton.kFadeTime);
	}

	// Enables or disables the button: a disabled one takes no clicks and shows its disabled colour,
	// faded to it or (fade false) at once.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetButtonEnableState(bool enable, bool fade)
	{
		this.disabled = !enable;
		this.UpdateTransitions(fade ? UIButton.kFadeTime : 0f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateTransitions(float fade)
	{
		if (this.transitions == null)
		{
			return;
		}
		foreach (UIButton.Transition transition in this.transitions)
		{
			if (transition != null)
			{
				transition.SetState(this);
				transition.ApplyColor(fade);
			}
		}
	}

	// Steps the transitions of every live button; the UI runner calls it once a frame.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void Tween()
	{
		UIButton.liveButtons.RemoveAll((UIButton b) => b == null);
		foreach (UIButton button in UIButton.liveButtons.ToArray())
		{
			button.UpdateTransitions(UIButton.kFadeTime);
		}
	}

	// The driven Button that takes the pointer input.
	public Button input
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.button;
		}
	}

	public bool pointerEnter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.isPointerEnter;
		}
	}

	// The time the button went down.
	public float downTime;

	// The button shows highlighted (true) or plain.
	public void SetButtonState(bool state)
	{
		this.highlighted = state;
	}

	// The sound the button plays when clicked.
	public enum Sound
	{
		Click
	}

	public UIButton.Sound sound;

	// The button of a search result shows highlighted where the result is not grey.
	public void SetButtonState(HighStats.SearchResult result, int faceBlock)
	{
		this.highlighted = !result.isGray;
	}

	// A locked button takes no clicks.
	public void SetUnlock(bool unlock)
	{
		this.interactable = unlock;
	}

	// The object and what it holds show at the alpha given (the fade time, given, is not played out).
	public static void Translucent(GameObject go, float alpha, float fadeTime = 0f)
	{
		CanvasGroup group = go.GetComponent<CanvasGroup>();
		if (group == null)
		{
			group = go.AddComponent<CanvasGroup>();
		}
		group.alpha = alpha;
	}

	public UIButton.ButtonText buttonText = new UIButton.ButtonText();

	// The button's label: its style and rect, and the text it was given.
	public class ButtonText
	{
		public GUIStyle style = new GUIStyle();
		public RectTransform rect;
		public string text;

		public static implicit operator UIButton.ButtonText(string text)
		{
			return new UIButton.ButtonText { text = text };
		}
	}

	// The click handler set by assignment (the bone inspector's filter panels): it takes the place of the
	// one set before on onClick.
	public Action<int> _onClick
	{
		get
		{
			return this._onClickCall;
		}
		set
		{
			if (this._onClickCall != null)
			{
				this.onClick.RemoveListener(this._onClickCall);
			}
			this._onClickCall = value;
			if (value != null)
			{
				this.onClick.AddListener(value);
			}
		}
	}

	private Action<int> _onClickCall;

	// The icon the button shows.
	public Image icon;
}
