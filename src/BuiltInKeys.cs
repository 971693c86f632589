/*
 * Describes keyboard and mouse bindings and reads them against Unity's input. A BuiltinKey pairs a
 * name, an id and a conflict group with a CombineKey. A CombineKey holds a key code, a modifier
 * bitmask and a none flag, and reports whether it is held, pressed or released, or, for some
 * codes, what axis value it gives. Modifier matching reads two static masks that
 * SetCurrentModifier refreshes, so that call must come before the key queries in the same frame.
 * BuiltInKeys.GetKey returns the player's override for an id when overrides are on and the id fits
 * the array, and the default table entry otherwise; CombineKey can also save and load itself in
 * binary or XML.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml;
using UnityEngine;
using UnityEngine.EventSystems;

[Serializable]
public struct BuiltinKey
{
	/// <summary>
	/// A none key is stored with key code -3 whatever _keyCode says, because CombineKey's
	/// constructor replaces it.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public BuiltinKey(string _name, int _id, int _keyCode, byte _modifier, ECombineKeyAction _action, bool _noneKey, bool _canOverride, int _conflictGroup)
	{
		this.name = _name;
		this.id = _id;
		this.key = new CombineKey(_keyCode, _modifier, _action, _noneKey);
		this.canOverride = _canOverride;
		this.conflictGroup = _conflictGroup;
	}

	/// <summary>
	/// Logs an error for each other binding in the same conflict group that has this binding's key
	/// code and modifier, and returns true whatever it finds. Group 0 scans table slots 0–255 and
	/// group 1 slots 256–511; any other group returns at once without scanning. While overrides are
	/// on the scan reads the override array, which then needs at least 256 or 512 entries, and
	/// otherwise the default table. The slot equal to id is skipped, so a binding never conflicts
	/// with itself.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsKeyVaild(int id, CombineKey[] overrideKey)
	{
		int conflictKeyGroup = this.conflictKeyGroup;
		int num = 0;
		if (conflictKeyGroup == 0)
		{
			num = 0;
		}
		else
		{
			if (conflictKeyGroup != 1)
			{
				return true;
			}
			num = 256;
		}
		for (int i = num; i < num + 256; i++)
		{
			CombineKey combineKey = BuiltInKeys.overrided ? overrideKey[i] : CombineKeyTable.Table[i];
			if (i != id && this.key.modifier == combineKey.modifier && this.key.keyCode == combineKey.keyCode)
			{
				// The name shown for the other binding is always taken from the default table.
				LogHelper.err(string.Format("快捷键 \"{1}\" 与 \"{0}\" 冲突", this.name, CombineKeyTable.Table[i].name), false);
			}
		}
		return true;
	}

	// A built-in binding reads as its key.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static implicit operator CombineKey(BuiltinKey builtinKey)
	{
		return builtinKey.key;
	}

	public int conflictKeyGroup
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.conflictGroup;
		}
	}

	public string name;

	public int id;

	public CombineKey key;

	public bool canOverride;

	public int conflictGroup;

	/// <summary>
	/// Fixed binding numbers; they are not listed in numeric order and all are below MAX.
	/// </summary>
	public const int 镜头旋转 = 48;

	public const int 镜头翻滚 = 49;

	public const int 镜头拉近 = 50;

	public const int 镜头拉远 = 51;

	public const int 向前移动 = 1;

	public const int 向后移动 = 2;

	public const int 向左移动 = 3;

	public const int 向右移动 = 4;

	public const int 移动至目标 = 5;

	public const int 采集 = 7;

	public const int 下达多个指令 = 6;

	public const int 跳跃 = 8;

	public const int 起飞 = 9;

	public const int 飞行上升0 = 10;

	public const int 飞行上升1 = 11;

	public const int 飞行上升2 = 12;

	public const int 飞行下降0 = 13;

	public const int 飞行下降1 = 14;

	public const int 飞行下降2 = 15;

	public const int 航行左侧飞0 = 16;

	public const int 航行左侧飞1 = 17;

	public const int 航行左侧飞2 = 18;

	public const int 航行右侧飞0 = 19;

	public const int 航行右侧飞1 = 20;

	public const int 航行右侧飞2 = 21;

	public const int 航行模式加速 = 22;

	public const int 航行模式切换鼠标锁定 = 23;

	public const int 开启曲速 = 24;

	public const int 确认建造0 = 25;

	public const int 确认建造1 = 26;

	public const int 确认建造2 = 27;

	public const int 复制建筑操作 = 28;

	public const int 清除分拣器0 = 83;

	public const int 清除分拣器1 = 84;

	public const int 打开建筑面板 = 29;

	public const int 快捷交换物品 = 89;

	public const int 快捷填充材料 = 90;

	public const int 快捷取出产物 = 91;

	public const int 复制配方 = 30;

	public const int 粘贴配方 = 31;

	public const int 复制蓝图 = 85;

	public const int 粘贴蓝图 = 86;

	public const int 关闭面板0 = 32;

	public const int 关闭面板1 = 33;

	public const int 打开物品清单 = 34;

	public const int 打开制造面板 = 35;

	public const int 打开机体面板 = 36;

	public const int 打开指引手册 = 37;

	public const int 打开分析面板 = 38;

	public const int 打开仪表盘 = 104;

	public const int 打开全局控制面板 = 94;

	public const int 打开科技树 = 39;

	public const int 打开蓝图库0 = 87;

	public const int 打开蓝图库1 = 88;

	public const int 打开详情显示 = 40;

	public const int 开启关闭夜晚指示灯光 = 41;

	public const int 打开行星视图 = 42;

	public const int 镜头对准北极 = 43;

	public const int 打开星图 = 44;

	public const int 摆正视角 = 45;

	public const int 打开戴森球面板 = 46;

	public const int 打开游戏菜单 = 47;

	public const int 进入战斗模式 = 92;

	public const int 能量盾爆破蓄力 = 93;

	public const int 进入建造模式 = 52;

	public const int 进入拆除模式 = 53;

	public const int 进入升级模式 = 81;

	public const int 连锁拆除升级 = 82;

	public const int 上帝建造模式机甲移动 = 54;

	public const int 顺时针旋转建筑0 = 55;

	public const int 顺时针旋转建筑1 = 56;

	public const int 逆时针旋转建筑 = 57;

	public const int 切换分流器样式 = 58;

	public const int 扩大地基光标 = 59;

	public const int 缩小地基光标 = 60;

	public const int 拖动铺设直线地基 = 106;

	public const int 切换网格吸附方式 = 61;

	public const int 传送带不吸附建筑 = 62;

	public const int 传送带搭建目标高度升高一级 = 63;

	public const int 传送带搭建目标高度降低一级 = 64;

	public const int 重置传送带搭建目标高度 = 65;

	public const int 切换传送带路径 = 66;

	public const int 切换传送带升降路径 = 96;

	public const int 向左倾斜传送带 = 97;

	public const int 向右倾斜传送带 = 98;

	public const int 传送带基座吸附鼠标指针 = 99;

	public const int 矩形拖拽建造 = 105;

	public const int 向右切换分拣器设置0 = 68;

	public const int 向右切换分拣器设置1 = 69;

	public const int 向左切换分拣器设置 = 70;

	public const int 拿起物品 = 71;

	public const int 拆分物品 = 72;

	public const int 拿起多格同类物品 = 73;

	public const int 拿起全部同类物品 = 74;

	public const int 拿起任意数量同类物品 = 75;

	public const int 放回物品 = 76;

	public const int 转移一组物品 = 77;

	public const int 转移全部物品 = 78;

	public const int 丢弃物品 = 95;

	public const int 隐藏UI = 79;

	public const int 显示帧率 = 80;

	public const int 截图模式 = 101;

	public const int 确认截图 = 102;

	public const int 蓝图模式隐藏正确建筑 = 100;

	public const int 蓝图自动铺地基 = 103;

	/// <summary>
	/// Equals the 256-slot window that IsKeyVaild scans for each conflict group.
	/// </summary>
	public const int MAX = 256;

	public const int USE_KEYBOARD = 2048;

	public const int USE_MOUSE = 4096;
}

[Serializable]
public struct CombineKey
{
	/// <summary>
	/// modifierExact starts false, so a new key matches modifiers as a subset (see modifierMatch).
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public CombineKey(int _keyCode, byte _modifier, ECombineKeyAction _action, bool _noneKey)
	{
		this.keyCode = (_noneKey ? (-3) : _keyCode);
		this.modifier = _modifier;
		this.modifierExact = false;
		this.action = _action;
		this.noneKey = _noneKey;
	}

	public bool isKeyCodeEnum
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return Enum.IsDefined(typeof(KeyCode), (KeyCode)this.keyCode);
		}
	}

	public KeyCode _keyCode
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return (KeyCode)this.keyCode;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.keyCode = (int)value;
		}
	}

	/// <summary>
	/// Builds two masks from either side's Shift (1), Ctrl (2) and Alt (4): currModifier for keys
	/// held now and currModifierDown for keys pressed this frame. Holding left Ctrl and right Alt
	/// gives 2 | 4 = 6. Every CombineKey reads these statics, so this must run each frame before
	/// the key queries.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetCurrentModifier()
	{
		CombineKey.currModifier = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? 1 : 0) | ((Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) ? 2 : 0) | ((Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt)) ? 4 : 0);
		CombineKey.currModifierDown = ((Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.RightShift)) ? 1 : 0) | ((Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl)) ? 2 : 0) | ((Input.GetKeyDown(KeyCode.LeftAlt) || Input.GetKeyDown(KeyCode.RightAlt)) ? 4 : 0);
	}

	/// <summary>
	/// Exact keys need the held mask to equal their modifier; other keys only need all their bits
	/// held, and extra bits are allowed. With modifier 2 and Shift+Ctrl held (3), a non-exact key
	/// matches because 3 &amp; 2 = 2, but an exact one does not because 3 ≠ 2. Modifier 0 matches
	/// any held mask unless the key is exact.
	/// </summary>
	public bool modifierMatch
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return ((int)this.modifier == CombineKey.currModifier && this.modifierExact) || (!this.modifierExact && ((int)this.modifier & CombineKey.currModifier) == (int)this.modifier);
		}
	}

	/// <summary>
	/// All modifier bits must be held, and the modifier must not exceed the mask of modifiers
	/// pressed this frame. Modifier 0 always passes. Modifier 2, with Ctrl held since earlier
	/// frames and nothing newly pressed, gives 2 &lt;= 0, which fails.
	/// </summary>
	public bool modifierDownMatch
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return (int)this.modifier <= CombineKey.currModifierDown && ((int)this.modifier & CombineKey.currModifier) == (int)this.modifier;
		}
	}

	/// <summary>
	/// Returns false while any event system has a selected object, or while ERCode.ER_SpecUI1 holds
	/// a live GameObject. Codes 1000, 1003 and 1004 read mouse buttons 0, 1 and 2. Codes 1001 and
	/// 1002 read scrolling up and down, and any other code goes to Input.GetKey as a KeyCode. Once
	/// the input check passes, the result is modifierMatch.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool GetKey()
	{
		foreach (EventSystem eventSystem in UIRoot.EventSystemList)
		{
			if (eventSystem.currentSelectedGameObject != null)
			{
				return false;
			}
		}
		if (!(ERCode.ER_SpecUI1.GetField<object>(new object[0]) as GameObject))
		{
			switch (this.keyCode)
			{
			case 1000:
				if (!Input.GetMouseButton(0))
				{
					return false;
				}
				break;
			case 1001:
				if (Input.mouseScrollDelta.y <= 0f)
				{
					return false;
				}
				break;
			case 1002:
				if (Input.mouseScrollDelta.y >= 0f)
				{
					return false;
				}
				break;
			case 1003:
				if (!Input.GetMouseButton(1))
				{
					return false;
				}
				break;
			case 1004:
				if (!Input.GetMouseButton(2))
				{
					return false;
				}
				break;
			default:
				if (!Input.GetKey(this._keyCode))
				{
					return false;
				}
				break;
			}
			return this.modifierMatch;
		}
		return false;
	}

	/// <summary>
	/// Uses the same two gates as GetKey, returning 0 when either applies, and does no modifier
	/// check. Codes 1001 and 1002 both return the raw scroll delta with its own sign, and 1004
	/// returns the Mouse Y axis. Codes 100 and 115 to 119 give the difference of two keys: code 116
	/// gives 1 with W held, -1 with S held and 0 with both. Any other code gives 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public float GetAxis()
	{
		foreach (EventSystem eventSystem in UIRoot.EventSystemList)
		{
			if (eventSystem.currentSelectedGameObject != null)
			{
				return 0f;
			}
		}
		if (!(ERCode.ER_SpecUI1.GetField<object>(new object[0]) as GameObject))
		{
			int num = this.keyCode;
			if (num > 200)
			{
				if (num == 1001 || num == 1002)
				{
					return Input.mouseScrollDelta.y;
				}
				if (num == 1004)
				{
					return Input.GetAxis("Mouse Y");
				}
			}
			else
			{
				if (num == 100)
				{
					return (Input.GetKey(KeyCode.D) ? 1f : 0f) - (Input.GetKey(KeyCode.A) ? 1f : 0f);
				}
				switch (num)
				{
				case 115:
					return (Input.GetKey(KeyCode.S) ? 1f : 0f) - (Input.GetKey(KeyCode.W) ? 1f : 0f);
				case 116:
					return (Input.GetKey(KeyCode.W) ? 1f : 0f) - (Input.GetKey(KeyCode.S) ? 1f : 0f);
				case 117:
					return (Input.GetKey(KeyCode.A) ? 1f : 0f) - (Input.GetKey(KeyCode.D) ? 1f : 0f);
				case 118:
					return ((Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) ? 1f : 0f) - ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? 1f : 0f);
				case 119:
					return ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? 1f : 0f) - ((Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) ? 1f : 0f);
				}
			}
		}
		return 0f;
	}

	/// <summary>
	/// Skips the UI gates that GetKey uses. Mouse codes 1000, 1003 and 1004 answer from the button
	/// alone with no modifier check; other codes need the key pressed this frame and
	/// modifierDownMatch.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool GetKeyDown()
	{
		switch (this.keyCode)
		{
		case 1000:
			if (!Input.GetMouseButtonDown(0))
			{
				return false;
			}
			return true;
		case 1003:
			if (!Input.GetMouseButtonDown(1))
			{
				return false;
			}
			return true;
		case 1004:
			if (!Input.GetMouseButtonDown(2))
			{
				return false;
			}
			return true;
		default:
			if (!Input.GetKeyDown(this._keyCode))
			{
				return false;
			}
			return this.modifierDownMatch;
		}
	}

	/// <summary>
	/// Mirrors GetKeyDown for releases and still checks modifiers with modifierDownMatch for
	/// keyboard codes.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool GetKeyUp()
	{
		switch (this.keyCode)
		{
		case 1000:
			if (!Input.GetMouseButtonUp(0))
			{
				return false;
			}
			return true;
		case 1003:
			if (!Input.GetMouseButtonUp(1))
			{
				return false;
			}
			return true;
		case 1004:
			if (!Input.GetMouseButtonUp(2))
			{
				return false;
			}
			return true;
		default:
			if (!Input.GetKeyUp(this._keyCode))
			{
				return false;
			}
			return this.modifierDownMatch;
		}
	}

	/// <summary>
	/// Looser than IsNone: any modifier from 0 to 7, meaning the three modifier bits in any mix,
	/// still counts as unset.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsNull()
	{
		return this.noneKey && this.keyCode == -3 && this.modifier <= 7;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string ToString()
	{
		if (this.IsNull())
		{
			return "未设置";
		}
		// The modifier names come first, then the key's name, both taken from CombineKeyTable.
		return CombineKeyTable.GetModifierKeyName(this.modifier, this.noneKey) + CombineKeyTable.GetCurrKeyName(this.keyCode);
	}

	/// <summary>
	/// Writes only keyCode, modifier and noneKey (4 + 1 + 1 bytes); action and modifierExact are
	/// not saved.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(this.keyCode);
		w.Write(this.modifier);
		w.Write(this.noneKey);
	}

	/// <summary>
	/// Reads in Export's order; modifierExact goes back to false and action keeps its current
	/// value.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		this.keyCode = r.ReadInt32();
		this.modifier = r.ReadByte();
		this.modifierExact = false;
		this.noneKey = r.ReadBoolean();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ExportXML(XmlWriter w)
	{
		w.WriteElementString("keyCode", this.keyCode.ToString());
		w.WriteElementString("modifier", this.modifier.ToString());
		w.WriteElementString("noneKey", this.noneKey ? "1" : "0");
	}

	/// <summary>
	/// Each of the three child elements must be present and numeric, or parsing throws; any noneKey
	/// value other than 0 counts as true.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ImportXML(XmlNode n)
	{
		this.keyCode = int.Parse(n["keyCode"].InnerText);
		this.modifier = byte.Parse(n["modifier"].InnerText);
		this.modifierExact = false;
		this.noneKey = (int.Parse(n["noneKey"].InnerText) != 0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		this.SetNone();
	}

	/// <summary>
	/// Compares the three saved fields only; action and modifierExact are ignored.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsEquals(int _keyCode, byte _modifier, bool _noneKey)
	{
		return this.keyCode == _keyCode && this.modifier == _modifier && this.noneKey == _noneKey;
	}

	/// <summary>
	/// Produces exactly the state that IsNone checks for.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetNone()
	{
		this.keyCode = -3;
		this.modifier = 0;
		this.noneKey = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsNone()
	{
		return this.noneKey && this.keyCode == -3 && this.modifier == 0;
	}

	/// <summary>
	/// True for codes 1000 to 1004 inclusive, and for an unset key with no modifiers, such as (-3,
	/// 0, true).
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsMouseKey(int _keyCode, byte _modifier, bool _noneKey)
	{
		return (_keyCode <= 1004 && _keyCode >= 1000) || (_noneKey && (_modifier & byte.MaxValue) == 0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsKeyboardKey(int _keyCode, byte _modifier, bool _noneKey)
	{
		return (_modifier & 4096) == 0 && !_noneKey;
	}

	/// <summary>
	/// A Unity KeyCode value, 1000–1004 for mouse input, or -3 when unset.
	/// </summary>
	public int keyCode;

	/// <summary>
	/// Bitmask of SHIFT_COMB, CTRL_COMB and ALT_COMB.
	/// </summary>
	public byte modifier;

	public bool modifierExact;

	public ECombineKeyAction action;

	public bool noneKey;

	/// <summary>
	/// Shared by every key and refreshed only by SetCurrentModifier.
	/// </summary>
	public static int currModifier;

	public static int currModifierDown;

	public const byte SHIFT_COMB = 1;

	public const byte CTRL_COMB = 2;

	public const byte ALT_COMB = 4;

	/// <summary>
	/// First of the mouse codes that GetKey handles, which run up to 1004.
	/// </summary>
	public const int OTHER_KEY_BEGIN_INDEX = 1000;

	public const int SCROLL_UP = 1001;

	public const int SCROLL_DOWN = 1002;
}

// The key bindings in effect: each built-in binding, or the player's override of it (kept in the game options).
public static class BuiltInKeys
{
	// Set while the player's overrides are in effect.
	public static bool overrided;

	// The key a binding answers to now.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static CombineKey GetKey(int id)
	{
		// The override is used only when overrides are on, the array exists and id lies inside it;
		// in every other case the default table entry is returned.
		CombineKey[] overrideKeys = DSPGame.globalOption.overrideKeys;
		if (BuiltInKeys.overrided && overrideKeys != null && id >= 0 && id < overrideKeys.Length)
		{
			return overrideKeys[id];
		}
		return CombineKeyTable.Table[id].key;
	}
}
