/*
 * Builds the 512 built-in key bindings once, when the type loads: every slot first gets a keyless
 * default, then each DefaultKeys row fills its own slot, then reflection names each slot after the
 * BuiltinKey integer constant of that value. A slot's group is its id / 256, so ids 0..255 and
 * 256..511 form two groups. The two name helpers turn a modifier mask and a key code into the text
 * of a binding.
 */
using System;
using System.Reflection;
using UnityEngine;

// The built-in key bindings, one entry per binding id (two conflict groups of 256), and the names of keys.
public static class CombineKeyTable
{
	/// <summary>
	/// The length of Table, ids 0..511; a DefaultKeys id at or above it would throw while the type
	/// loads, while constants outside the range are skipped.
	/// </summary>
	public const int COUNT = 512;

	// The keys of the built-in bindings: binding id, key code (a KeyCode, or from 1000 the mouse buttons and the
	// wheel, as GetCurrKeyName names them), and the action that counts. None needs a modifier.
	private static readonly int[,] DefaultKeys = new int[,]
	{
		{ BuiltinKey.向前移动, (int)KeyCode.W, (int)ECombineKeyAction.LongPress },
		{ BuiltinKey.向后移动, (int)KeyCode.S, (int)ECombineKeyAction.LongPress },
		{ BuiltinKey.向左移动, (int)KeyCode.A, (int)ECombineKeyAction.LongPress },
		{ BuiltinKey.向右移动, (int)KeyCode.D, (int)ECombineKeyAction.LongPress },
		{ BuiltinKey.移动至目标, 1003, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.下达多个指令, (int)KeyCode.LeftShift, (int)ECombineKeyAction.LongPress },
		{ BuiltinKey.采集, 1003, (int)ECombineKeyAction.LongPress },
		{ BuiltinKey.跳跃, (int)KeyCode.Space, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.起飞, (int)KeyCode.Space, (int)ECombineKeyAction.DoubleClick },
		{ BuiltinKey.飞行上升0, (int)KeyCode.Space, (int)ECombineKeyAction.LongPress },
		{ BuiltinKey.飞行下降0, (int)KeyCode.LeftControl, (int)ECombineKeyAction.LongPress },
		{ BuiltinKey.航行左侧飞0, (int)KeyCode.Q, (int)ECombineKeyAction.LongPress },
		{ BuiltinKey.航行右侧飞0, (int)KeyCode.E, (int)ECombineKeyAction.LongPress },
		{ BuiltinKey.航行模式加速, (int)KeyCode.LeftShift, (int)ECombineKeyAction.LongPress },
		{ BuiltinKey.航行模式切换鼠标锁定, 1004, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.开启曲速, (int)KeyCode.LeftAlt, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.确认建造0, 1000, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.确认建造1, (int)KeyCode.Return, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.确认建造2, (int)KeyCode.KeypadEnter, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.打开建筑面板, 1000, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.关闭面板0, (int)KeyCode.Escape, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.关闭面板1, 1003, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.打开物品清单, (int)KeyCode.I, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.打开制造面板, (int)KeyCode.P, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.打开机体面板, (int)KeyCode.C, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.打开指引手册, (int)KeyCode.F1, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.打开分析面板, (int)KeyCode.K, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.打开仪表盘, (int)KeyCode.H, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.打开全局控制面板, (int)KeyCode.L, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.打开科技树, (int)KeyCode.T, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.打开蓝图库0, (int)KeyCode.B, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.复制蓝图, (int)KeyCode.F2, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.粘贴蓝图, (int)KeyCode.F3, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.打开详情显示, (int)KeyCode.Tab, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.开启关闭夜晚指示灯光, (int)KeyCode.N, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.打开行星视图, (int)KeyCode.G, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.打开星图, (int)KeyCode.M, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.打开戴森球面板, (int)KeyCode.Y, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.打开游戏菜单, (int)KeyCode.Escape, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.镜头旋转, 1003, (int)ECombineKeyAction.Drag },
		{ BuiltinKey.镜头翻滚, 1004, (int)ECombineKeyAction.Drag },
		{ BuiltinKey.镜头拉近, 1001, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.镜头拉远, 1002, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.进入建造模式, (int)KeyCode.V, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.进入拆除模式, (int)KeyCode.X, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.进入升级模式, (int)KeyCode.U, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.顺时针旋转建筑0, (int)KeyCode.R, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.隐藏UI, (int)KeyCode.F10, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.显示帧率, (int)KeyCode.F8, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.截图模式, (int)KeyCode.F5, (int)ECombineKeyAction.OnceClick },
		{ BuiltinKey.确认截图, 1000, (int)ECombineKeyAction.OnceClick },
	};

	// Each entry is named after its BuiltinKey id constant; a binding the game gives no key to holds no key.
	public static readonly BuiltinKey[] Table = CombineKeyTable.CreateTable();

	private static BuiltinKey[] CreateTable()
	{
		BuiltinKey[] table = new BuiltinKey[CombineKeyTable.COUNT];
		for (int i = 0; i < table.Length; i++)
		{
			// Key code -3 is the one GetCurrKeyName turns into empty text; the slot also takes
			// modifier 0 and group i / 256, so slot 300 is in group 1.
			table[i] = new BuiltinKey("", i, -3, 0, ECombineKeyAction.OnceClick, true, true, i / 256);
		}
		for (int i = 0; i < CombineKeyTable.DefaultKeys.GetLength(0); i++)
		{
			int id = CombineKeyTable.DefaultKeys[i, 0];
			// Each row replaces its slot's default outright with the row's key code and action and
			// modifier 0; if two rows share an id, the later row wins.
			table[id] = new BuiltinKey("", id, CombineKeyTable.DefaultKeys[i, 1], 0, (ECombineKeyAction)CombineKeyTable.DefaultKeys[i, 2], false, true, id / 256);
		}
		// Only public static fields are read, and IsLiteral keeps just const ints, so static
		// readonly fields are passed over.
		foreach (FieldInfo field in typeof(BuiltinKey).GetFields(BindingFlags.Public | BindingFlags.Static))
		{
			if (field.IsLiteral && field.FieldType == typeof(int))
			{
				// A const field's value is read straight from its literal, with no instance
				// needed.
				int id = (int)field.GetRawConstantValue();
				// The empty-name check lets the first constant met keep the name when two
				// constants share a value.
				if (id >= 0 && id < table.Length && string.IsNullOrEmpty(table[id].name))
				{
					table[id].name = field.Name;
				}
			}
		}
		return table;
	}

	// "Shift + ", "Ctrl + ", "Alt + " for the modifiers held with the key.
	public static string GetModifierKeyName(byte modifier, bool noneKey)
	{
		string text = "";
		// The mask's bits are 1 Shift, 2 Ctrl, 4 Alt, added in that order, so 5 gives "Shift + Alt
		// + ".
		if ((modifier & 1) != 0)
		{
			text += "Shift + ";
		}
		if ((modifier & 2) != 0)
		{
			text += "Ctrl + ";
		}
		if ((modifier & 4) != 0)
		{
			text += "Alt + ";
		}
		// With no key to follow, the trailing " + " is cut, so mask 3 gives "Shift + Ctrl".
		if (noneKey && text.Length > 0)
		{
			text = text.Substring(0, text.Length - 3);
		}
		return text;
	}

	// The name of a key code: a KeyCode's name, or the mouse button or wheel direction of the codes from 1000.
	public static string GetCurrKeyName(int keyCode)
	{
		switch (keyCode)
		{
		// The keyless code that CreateTable gives unbound slots names as empty text.
		case -3:
			return "";
		case 1000:
			return "Mouse0";
		case 1001:
			return "ScrollUp";
		case 1002:
			return "ScrollDown";
		case 1003:
			return "Mouse1";
		case 1004:
			return "Mouse2";
		}
		// A defined KeyCode prints its enum name, e.g. 32 gives "Space".
		if (Enum.IsDefined(typeof(KeyCode), (KeyCode)keyCode))
		{
			return ((KeyCode)keyCode).ToString();
		}
		// Any other code falls back to its digits, e.g. -5 gives "-5".
		return keyCode.ToString();
	}
}
