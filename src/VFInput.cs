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

		public bool onDown
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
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

	// The pointer rests on a UI graphic that takes raycasts.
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
}
