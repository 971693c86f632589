using System;
using System.Reflection;
using UnityEngine;

// The built-in key bindings, one entry per binding id (two conflict groups of 256), and the names of keys.
public static class CombineKeyTable
{
	public const int COUNT = 512;

	// Each entry is named after its BuiltinKey id constant; a binding the game gives no key to holds no key.
	public static readonly BuiltinKey[] Table = CombineKeyTable.CreateTable();

	private static BuiltinKey[] CreateTable()
	{
		BuiltinKey[] table = new BuiltinKey[CombineKeyTable.COUNT];
		for (int i = 0; i < table.Length; i++)
		{
			table[i] = new BuiltinKey("", i, -3, 0, ECombineKeyAction.OnceClick, true, true, i / 256);
		}
		foreach (FieldInfo field in typeof(BuiltinKey).GetFields(BindingFlags.Public | BindingFlags.Static))
		{
			if (field.IsLiteral && field.FieldType == typeof(int))
			{
				int id = (int)field.GetRawConstantValue();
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
		if (Enum.IsDefined(typeof(KeyCode), (KeyCode)keyCode))
		{
			return ((KeyCode)keyCode).ToString();
		}
		return keyCode.ToString();
	}
}
