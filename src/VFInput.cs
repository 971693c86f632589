/*
 * The game's reading of the input device, one frame at a time: modifier keys held, named keys
 * (escape, the deep profiler key) as KeyState values that read as true in the frame they go down,
 * the mouse buttons, the scroll wheel, and whether the pointer is over the UI or text is being
 * typed. A key down can be used up: whoever handles it calls a Use method or BreakInput, and every later
 * reader in the same frame sees no key down.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public static class VFInput
{
	// A key (or any of several keys) as the game reads it. In a condition it is onDown.
	public class KeyState
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public KeyState(params KeyCode[] _keys)
		{
			this.keys = _keys;
		}

		// A key state of a built-in binding: it reads the key that the binding answers to now.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public KeyState(int _bindingId)
		{
			this.keys = new KeyCode[0];
			this.bindingId = _bindingId;
		}

		// The binding read, -1 for none.
		public int bindingId = -1;

		public bool onDown
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (this.bindingId >= 0)
				{
					return VFInput.GetBindingDown(this.bindingId);
				}
				foreach (KeyCode key in this.keys)
				{
					if (VFInput.GetKeyDown(key))
					{
						return true;
					}
				}
				return false;
			}
		}

		public bool pressing
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (this.bindingId >= 0)
				{
					return BuiltInKeys.GetKey(this.bindingId).GetKey();
				}
				foreach (KeyCode key in this.keys)
				{
					if (Input.GetKey(key))
					{
						return true;
					}
				}
				return false;
			}
		}

		public bool onUp
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (this.bindingId >= 0)
				{
					return BuiltInKeys.GetKey(this.bindingId).GetKeyUp();
				}
				foreach (KeyCode key in this.keys)
				{
					if (Input.GetKeyUp(key))
					{
						return true;
					}
				}
				return false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Use()
		{
			if (this.bindingId >= 0)
			{
				VFInput.UseKeyDown(VFInput.BindingKeyCode(BuiltInKeys.GetKey(this.bindingId)));
			}
			foreach (KeyCode key in this.keys)
			{
				VFInput.UseKeyDown(key);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator bool(KeyState state)
		{
			return state != null && state.onDown;
		}

		public KeyCode[] keys;

		// A double click or a long press of the key counts too.
		public bool useDoubleClick;

		public bool useLongPress;

		// The input layers (a mask) in which the key may only close what is open, never open anything.
		public int onlyDecreaseMask;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetOnlyDecreaseMode(int mask)
		{
			this.onlyDecreaseMask = mask;
		}
	}

	// Frame in which each key's down was used up.
	private static readonly Dictionary<KeyCode, int> usedFrames = new Dictionary<KeyCode, int>();

	public static readonly VFInput.KeyState escape = new VFInput.KeyState(new KeyCode[] { KeyCode.Escape });

	// Opens the deep profiler.
	public static readonly VFInput.KeyState uiArchive_15 = new VFInput.KeyState(new KeyCode[] { KeyCode.F12 });

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetKeyDown(KeyCode key)
	{
		int num;
		if (VFInput.usedFrames.TryGetValue(key, out num) && num == Time.frameCount)
		{
			return false;
		}
		return Input.GetKeyDown(key);
	}

	// The key of a built-in binding (the option's override, if any) went down this frame, with its modifiers held,
	// and nothing has used it yet.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetBindingDown(int bindingId)
	{
		CombineKey key = BuiltInKeys.GetKey(bindingId);
		if (key.IsNull())
		{
			return false;
		}
		CombineKey.SetCurrentModifier();
		int num;
		if (VFInput.usedFrames.TryGetValue(VFInput.BindingKeyCode(key), out num) && num == Time.frameCount)
		{
			return false;
		}
		return key.GetKeyDown();
	}

	// The KeyCode of a binding's key: the mouse buttons for the codes from 1000.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static KeyCode BindingKeyCode(CombineKey key)
	{
		switch (key.keyCode)
		{
		case 1000:
			return KeyCode.Mouse0;
		case 1003:
			return KeyCode.Mouse1;
		case 1004:
			return KeyCode.Mouse2;
		}
		return key._keyCode;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetKeyDown(int keyCode)
	{
		return VFInput.GetKeyDown((KeyCode)keyCode);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetKey(int keyCode)
	{
		return Input.GetKey((KeyCode)keyCode);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void UseKeyDown(KeyCode key)
	{
		VFInput.usedFrames[key] = Time.frameCount;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BreakInput(VFInput.KeyState state)
	{
		if (state != null)
		{
			state.Use();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void UseEscape()
	{
		VFInput.escape.Use();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void UseMouse0()
	{
		VFInput.UseKeyDown(KeyCode.Mouse0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void UseMouseLeft()
	{
		VFInput.UseKeyDown(KeyCode.Mouse0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void UseMouse1()
	{
		VFInput.UseKeyDown(KeyCode.Mouse1);
	}

	// Escape went down this frame and nothing has used it yet.
	public static bool _UIEscape
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return VFInput.escape.onDown;
		}
	}

	public static bool shift
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift);
		}
	}

	public static bool control
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl);
		}
	}

	public static bool alt
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt);
		}
	}

	public static bool _mouseLeft
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return VFInput.GetKeyDown(KeyCode.Mouse0);
		}
	}

	public static bool _mouseRight
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return VFInput.GetKeyDown(KeyCode.Mouse1);
		}
	}

	// -1, 0 or 1: the way the wheel turned this frame.
	public static int scrollWheel
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			float y = Input.mouseScrollDelta.y;
			return (y > 0f) ? 1 : ((y < 0f) ? -1 : 0);
		}
	}

	// The pointer in the UI's units: pixels from the bottom left of the screen, as the overlay canvas places its elements.
	public static Vector2 uiMousePosition
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			Vector3 mp = Input.mousePosition;
			return new Vector2(mp.x, mp.y);
		}
	}

	// The pointer in the UI's local units: pixels from the centre of the screen, as a full-screen canvas
	// centred on it reads an anchored position.
	public static Vector2 localUIMousePosition
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			Vector3 mp = Input.mousePosition;
			return new Vector2(mp.x - Screen.width * 0.5f, mp.y - Screen.height * 0.5f);
		}
	}

	// The illustration image's name for the pointer in the UI's local units.
	public static Vector2 localUIWorldMousePos
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return VFInput.localUIMousePosition;
		}
	}

	// The illustration image's name for the pointer in screen pixels.
	public static Vector3 rawMousePosition
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return VFInput._mousePosition;
		}
	}

	// The pointer rests on a UI graphic that takes raycasts.
	// The pointer is in a valid view: over the game, not over the UI.
	public static bool InValidView
	{
		get
		{
			return !VFInput.onGUI;
		}
	}

	public static bool onGUI
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			UnityEngine.EventSystems.EventSystem current = UnityEngine.EventSystems.EventSystem.current;
			return current != null && current.IsPointerOverGameObject();
		}
	}

	// Text is being typed into a focused input field.
	public static bool inputing
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			UnityEngine.EventSystems.EventSystem current = UnityEngine.EventSystems.EventSystem.current;
			if (current == null || current.currentSelectedGameObject == null)
			{
				return false;
			}
			InputField component = current.currentSelectedGameObject.GetComponent<InputField>();
			return component != null && component.isFocused;
		}
	}

	// The program is on its way out: input and the screens that wait for it stop.
	public static bool readyToExit;

	// The cursor's place in the world.
	public static InputCursor _cursor = new InputCursor();

	// The input layers in which escape only closes.
	public static int escapeMask = -1;

	// The keys that open the inventory and the milky way (bound through the options).
	public static readonly VFInput.KeyState inventory = new VFInput.KeyState(BuiltinKey.打开物品清单);

	public static readonly VFInput.KeyState milkyWay = new VFInput.KeyState(BuiltinKey.打开星图);

	public static bool _shift
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return VFInput.shift;
		}
	}

	public static bool _alt
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return VFInput.alt;
		}
	}

	// The back quote key went down: without shift it counts up, with shift down.
	public static bool grave
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return VFInput.GetKeyDown(KeyCode.BackQuote) && !VFInput.shift;
		}
	}

	public static bool _grave
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return VFInput.GetKeyDown(KeyCode.BackQuote) && VFInput.shift;
		}
	}

	public static bool _rightClick
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return VFInput.GetKeyDown(KeyCode.Mouse1);
		}
	}

	// A confirm: the left button went down.
	public static bool onClick
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return VFInput.GetKeyDown(KeyCode.Mouse0);
		}
	}

	// A cancel: escape or the right button went down.
	public static bool onCancel
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return VFInput.escape.onDown || VFInput.GetKeyDown(KeyCode.Mouse1);
		}
	}

	// The gamepad sticks (the input manager's joystick axes; still without a gamepad).
	public static Vector2 leftStickPosition
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return new Vector2(Input.GetAxis("Joystick Left X"), Input.GetAxis("Joystick Left Y"));
		}
	}

	public static Vector2 rightStickPosition
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return new Vector2(Input.GetAxis("Joystick Right X"), Input.GetAxis("Joystick Right Y"));
		}
	}

	// The stick that moves: the left one.
	public static Vector2 moveStick
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return VFInput.leftStickPosition;
		}
	}

	// The forward/back movement axis, unsmoothed.
	public static float raw_move_y
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return Input.GetAxisRaw("Vertical");
		}
	}

	public static float mouseScrollDelta
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return Input.mouseScrollDelta.y;
		}
	}

	public static Vector2 _mouseScrollDelta
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return Input.mouseScrollDelta;
		}
	}

	public static Vector3 _mousePosition
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return Input.mousePosition;
		}
	}

	public static bool leftClick
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return VFInput.GetKeyDown(KeyCode.Mouse0);
		}
	}

	public static bool leftUp
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return Input.GetKeyUp(KeyCode.Mouse0);
		}
	}

	// The smooth (silky) camera control is on.
	public static bool silky;

	// The pointer is over a scrolling area of the UI (set by the area).
	public static bool inScrollArea;

	// The motion-capture and sail-switch inputs of this frame (set by whoever reads the device for them).
	public static bool _motionCapture;

	public static bool _sailSwitch;

	// The RTS command inputs of this frame: place a command, or add one after those placed (bound to no key yet).
	public static bool _rtsControl;

	public static bool _rtsAddControl;

	// The building rotate input: true while held; deltaT counts the frames held (1 in the frame it went down).
	public static readonly VFInput.HeldInput rawRotate = new VFInput.HeldInput(BuiltinKey.顺时针旋转建筑0);

	// The cursor lock the game wants; SetCursorState applies it.
	public static CursorLockMode cursorLockState = CursorLockMode.None;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetCursorState()
	{
		Cursor.lockState = VFInput.cursorLockState;
		Cursor.visible = VFInput.cursorLockState != CursorLockMode.Locked;
	}

	// An input read through a key binding, counting the frames it is held.
	public class HeldInput
	{
		public HeldInput(int _bindingId)
		{
			this.bindingId = _bindingId;
		}

		public int bindingId;

		private int heldSince = -1;

		private int lastFrame = -1;

		public int deltaT
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				this.Refresh();
				return (this.heldSince < 0) ? 0 : (Time.frameCount - this.heldSince + 1);
			}
		}

		private void Refresh()
		{
			if (this.lastFrame == Time.frameCount)
			{
				return;
			}
			this.lastFrame = Time.frameCount;
			if (!BuiltInKeys.GetKey(this.bindingId).GetKey())
			{
				this.heldSince = -1;
			}
			else if (this.heldSince < 0)
			{
				this.heldSince = Time.frameCount;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator bool(HeldInput input)
		{
			return input != null && input.deltaT > 0;
		}
	}

	// The mouse as the map cameras read it.
	public static readonly VFInput.KeyState rightMouse = new VFInput.KeyState(new KeyCode[] { KeyCode.Mouse1 });
	public static readonly VFInput.KeyState middleMouse = new VFInput.KeyState(new KeyCode[] { KeyCode.Mouse2 });
	public static bool mouse2 => Input.GetMouseButton(2);
	public static bool inScreen = true;
	public static bool isMouseOverUI;
	public static bool onScrollRelease;
	public static float onScrollDelta;
	public static float _rmx;
	public static float _rmy;
	public static float _mmx;
	public static float _mmy;
	public static Vector2 _mmposdt;

	// The Dyson sphere's mode of the input (above 0 while the mecha's torch is lit), and the time a shove of
	// the mecha started (-1: none).
	public static int SphereMode;

	public static float shoveSTime = -1f;
}
