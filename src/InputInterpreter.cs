using UnityEngine;

public static class InputInterpreter
{
	// A finger followed by the touch controls: the touch index it had, its finger id, and where it was last seen.
	public struct TouchSlot
	{
		public int id;

		public int index;

		public bool fresh;

		public float fingerWave;

		public float fingerWaveMax;

		public Vector2 pos;
	}

	public const int TOUCH_SLOT_COUNT = 3;

	public static TouchSlot[] p_touches = InputInterpreter.NewTouchSlots();

	public static TouchSlot[] NewTouchSlots()
	{
		TouchSlot[] slots = new TouchSlot[InputInterpreter.TOUCH_SLOT_COUNT];
		for (int i = 0; i < slots.Length; i++)
		{
			slots[i].id = -1;
			slots[i].index = -1;
			slots[i].fresh = true;
		}
		return slots;
	}

	// The camera free-control input: the horizontal and vertical axes, nothing while disabled.
	public static VectorLF3 CFC(bool disabled)
	{
		if (disabled)
		{
			return VectorLF3.zero;
		}
		return new VectorLF3((double)Input.GetAxis("Horizontal"), (double)Input.GetAxis("Vertical"), 0.0);
	}
}
