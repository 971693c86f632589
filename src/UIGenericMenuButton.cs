/*
 * A button that opens a popup menu built from menuDatas, which SetInfo fills according to the info
 * type and its params. A click with no menu open creates a UIPopupMenu at the button's position;
 * choosing an entry calls CreateStatPlan and closes the menu. Sub-panels in popupPanels are
 * destroyed when no key is held, when the button is disabled or destroyed, or when
 * CloseAllPopupMenu runs over the static list. Awake also labels the button's function-name child
 * from the menu data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public partial class UIGenericMenuButton : MonoBehaviour
{
	// The accumulator whose window holds this button, and the menu the button opens.
	public int accId;

	public ManualBehaviour menuWindow;

	public void Awake()
	{
		this.rectTrans = (base.transform as RectTransform);
		UIGenericMenuButton.EMenuFunctionType functionType = UIGenericMenuButton.EMenuFunctionType.None;
		// Without a function-name child holding a Text, nothing is labelled.
		Transform transform = base.transform.Find("function-name");
		if (transform)
		{
			Text component = transform.GetComponent<Text>();
			if (component)
			{
				// The label is cleared first. Any entry whose type is not None rewrites it with
				// the current save's seed plus the dashboard setting, and switches the label mode
				// to that setting.
				component.text = "";
				if (this.menuDatas != null)
				{
					int i = 0;
					int count = this.menuDatas.Count;
					while (i < count)
					{
						UIGenericMenuButton.MenuData menuData = this.menuDatas[i];
						if (menuData.menuFunctionType != UIGenericMenuButton.EMenuFunctionType.None)
						{
							string text;
							int autoOpenDashboardSetting = this.GetAutoOpenDashboardSetting(out text);
							functionType = UIGenericMenuButton.EMenuFunctionType.AutoOpenDashboardSetting;
							StringBuilder o = new StringBuilder();
							o.Append("当前存档 (".Translate());
							// The seed is cut to a width derived from the font sizes; rune size 12
							// and font size 14 give 8 × 12 / 12 = 8.
							o.Append(this.gameData.gameDesc.clusterSeedInput.TruncateByCharCode(8 * Configs.builtin.runeCharSizePixels / (Configs.builtin.secondaryFontSize - 2), true));
							o.Append(") ");
							// Each setting value picks its own sentence; values outside 0–3 add
							// nothing after the seed.
							switch (autoOpenDashboardSetting)
							{
							case 0:
								o.Append("不自动打开仪表盘".Translate());
								break;
							case 1:
								o.Append("科技界面打开时自动打开仪表盘".Translate() + text);
								break;
							case 2:
								o.Append("仪表盘与科技界面同时打开".Translate() + text);
								break;
							case 3:
								o.Append("始终自动打开仪表盘".Translate() + text);
								break;
							}
							component.text = o.ToString();
						}
						i++;
					}
				}
				// The label mode decides the final text: AddStatPlan replaces it,
				// AutoOpenDashboardSetting passes it through Translated and appends the translated
				// setting name, and None keeps what was built.
				switch (functionType)
				{
				case UIGenericMenuButton.EMenuFunctionType.None:
					break;
				case UIGenericMenuButton.EMenuFunctionType.AddStatPlan:
					component.Translated("创建能量统计计划".Translate());
					return;
				case UIGenericMenuButton.EMenuFunctionType.AutoOpenDashboardSetting:
					component.Translated("自动打开仪表盘")
						.AddTextForTranslated("自动打开仪表盘".Translate());
					break;
				default:
					return;
				}
			}
		}
	}

	public bool isPointerEnter
	{
		get
		{
			// False when the button or its input is missing, so callers need no null checks.
			return this.button != null && this.button.input != null && this.button.pointerEnter;
		}
	}

	public void OnDestroy()
	{
		// Leaves the shared list and tears down both the sub-panels and the menu, so neither
		// outlives the button.
		UIGenericMenuButton.list.Remove(this);
		this.CloseAllPopupPanel();
		this.ClosePopupMenu();
	}

	// The button opens and closes the menu.
	public void OnEnable()
	{
		if (this.button != null)
		{
			// Removing before adding keeps repeated enables from stacking duplicate handlers.
			this.button.onClick -= this.OnButtonClick;
			this.button.onClick += this.OnButtonClick;
		}
	}

	public void OnDisable()
	{
		this.CloseAllPopupPanel();
		this.ClosePopupMenu();
	}

	public void Update()
	{
		// Sub-panels close on any frame with no key or mouse button held.
		if (!Input.anyKey)
		{
			this.CloseAllPopupPanel();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void CloseAllPopupMenu()
	{
		if (UIGenericMenuButton.list == null)
		{
			return;
		}
		UIGenericMenuButton.list.ForEach(delegate(UIGenericMenuButton node)
		{
			node.CloseAllPopupPanel();
		});
	}

	/// <summary>
	/// Stores the params, replaces menuDatas with an empty list and lets the type's setter fill it;
	/// types whose setter is empty leave the menu empty.
	/// </summary>
	public void SetInfo(UIGenericMenuButton.EInfoType _infoType, int _param0, int _param1, int _param2, int _param3, int _param4 = 0)
	{
		this.infoType = _infoType;
		this.param0 = _param0;
		this.param1 = _param1;
		this.param2 = _param2;
		this.param3 = _param3;
		this.param4 = _param4;
		this.menuDatas = new List<UIGenericMenuButton.MenuData>();
		switch (_infoType)
		{
		case UIGenericMenuButton.EInfoType.StarmapAstro:
			this.SetStarmapAstroInfo();
			return;
		case UIGenericMenuButton.EInfoType.Entity:
			this.SetEntityInfo();
			return;
		case UIGenericMenuButton.EInfoType.StatisticsUI:
			this.SetStatisticsUIInfo();
			return;
		case UIGenericMenuButton.EInfoType.TechUI:
			this.SetTechUIInfo();
			return;
		case UIGenericMenuButton.EInfoType.VeinGroupUI:
			this.SetVeinGroupUIInfo();
			return;
		case UIGenericMenuButton.EInfoType.DysonSphereUI:
			this.SetDysonSphereUIInfo();
			break;
		case UIGenericMenuButton.EInfoType.PlanetShieldUI:
			this.SetPlanetShieldUIInfo();
			return;
		default:
			return;
		}
	}

	public void SetStarmapAstroInfo()
	{
	}

	public void SetEntityInfo()
	{
	}

	public void SetStatisticsUIInfo()
	{
		// param0 from 12000 to 12999, for example 12500, gets a plan entry with param0 alone.
		// Otherwise only a known item id gets one, and it carries param1 too. The scale is reset
		// to 1 in every case.
		if (this.param0 >= 12000 && this.param0 < 13000)
		{
			this.menuDatas.Add(new UIGenericMenuButton.MenuData
			{
				menuFunctionType = UIGenericMenuButton.EMenuFunctionType.AddStatPlan,
				param0 = this.param0
			});
		}
		else if (LDB.items.Select(this.param0) != null)
		{
			// A statistics row's item: a plan of its production on the row's planet (param1).
			this.menuDatas.Add(new UIGenericMenuButton.MenuData
			{
				menuFunctionType = UIGenericMenuButton.EMenuFunctionType.AddStatPlan,
				param0 = this.param0,
				param1 = this.param1
			});
		}
		base.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	public void SetTechUIInfo()
	{
	}

	public void SetVeinGroupUIInfo()
	{
	}

	public void SetDysonSphereUIInfo()
	{
	}

	public void SetPlanetShieldUIInfo()
	{
	}

	/// <summary>
	/// The popup is created once and reused while it exists. It is pinned at its top-left corner,
	/// 20 units below the given point. Every entry's callback makes a stat plan from that entry's
	/// param0 and closes the menu.
	/// </summary>
	public void OpenPopupMenu(Vector2 setPosition)
	{
		if (this.rootPopupMenu == null)
		{
			this.rootPopupMenu = UIPopupMenu.CreatePopupMenu(this.rectTrans, this.menuDatas, delegate(UIGenericMenuButton.MenuData _menuData)
			{
				this.CreateStatPlan(_menuData.param0);
				this.ClosePopupMenu();
			});
		}
		this.rootPopupMenu.gameObject.SetActive(true);
		this.rootPopupMenu.rectTrans.pivot = new Vector2(0f, 1f);
		this.rootPopupMenu.rectTrans.anchoredPosition = new Vector2(setPosition.x, setPosition.y - 20f);
	}

	public void ClosePopupMenu()
	{
		// Destroying the popup and dropping the reference makes the next open build a fresh one.
		if (this.rootPopupMenu != null)
		{
			UnityEngine.Object.Destroy(this.rootPopupMenu.gameObject);
			this.rootPopupMenu = null;
		}
	}

	/// <summary>
	/// Opens at the button's own anchored position; a click while the menu is open closes only the
	/// sub-panels, and the menu stays.
	/// </summary>
	public void OnButtonClick(int obj)
	{
		if (this.rootPopupMenu == null)
		{
			this.overrideMenuWidth = -1f;
			this.OpenPopupMenu(new Vector2(this.rectTrans.anchoredPosition.x, this.rectTrans.anchoredPosition.y));
			return;
		}
		this.CloseAllPopupPanel();
	}

	public void CreateStatPlan(int index)
	{
		// For a statistics row with a known item, the plan key is planet (param1) then item
		// (param0). A chart goes to cell (0,0) of the current dashboard page only when the plan is
		// new, and the tip shows either way.
		if (this.infoType == UIGenericMenuButton.EInfoType.StatisticsUI && LDB.items.Select(this.param0) != null)
		{
			// The plan of the row's item made on its planet, and its chart on the dashboard's page in view.
			bool created;
			CustomCharts charts = this.gameData.statistics.charts;
			StatPlan plan = charts.CreateOrFindStatPlan(EStatPlanType.SingleProducer, new int[] { this.param1, this.param0 }, out created);
			if (created)
			{
				Vector2Int cell = Vector2Int.zero;
				charts.dashboardLayout.pages[charts.currentView.pageIndex].AddChart(plan, ref cell, 0);
			}
			UIRealtimeTip.Popup("已创建统计计划".Translate());
			return;
		}
		// Otherwise index and param0 go to the traffic statistics, and the statistics window opens
		// only when that call returns true.
		if (this.gameData.statistics.traffic.SetStatReceiverStation(index, this.param0))
		{
			UIRoot.instance.uiGame.statWindow._Open();
		}
	}

	public void ChangeAutoOpenDashboardSetting(int obj)
	{
		this.ClosePopupMenu();
	}

	public UIGenericMenuButton.EInfoType infoType;

	public int param0;

	public int param1;

	public int param2;

	public int param3;

	public int param4;

	[SerializeField]
	public UIButton button;

	public UnityEngine.RectTransform rectTrans;

	/// <summary>
	/// Shared by all buttons; OnDestroy removes each button from it.
	/// </summary>
	public static List<UIGenericMenuButton> list = new List<UIGenericMenuButton>();

	public List<UIGenericMenuButton.MenuData> menuDatas = new List<UIGenericMenuButton.MenuData>();

	[NonSerialized]
	public UIPopupMenu rootPopupMenu;

	/// <summary>
	/// Set to -1 on every open from a click.
	/// </summary>
	public float overrideMenuWidth;

	public static int[] tmp_filters;

	public enum EInfoType
	{
		None,
		StarmapAstro,
		Entity,
		StatisticsUI,
		TechUI,
		VeinGroupUI,
		DysonSphereUI,
		PlanetShieldUI
	}

	public enum EMenuFunctionType
	{
		None,
		AddStatPlan,
		AutoOpenDashboardSetting
	}

	public struct MenuData
	{
		public override string ToString()
		{
			StringBuilder o = new StringBuilder();
			o.Append(this.menuFunctionType.ToString() + " : ");
			o.Append(this.param0.ToString() + ", ");
			o.Append(this.param1.ToString() + ", ");
			o.Append(this.param2.ToString() + ", ");
			o.Append(this.param3.ToString() + ", ");
			o.Append(this.param4.ToString());
			return o.ToString();
		}

		public UIGenericMenuButton.EMenuFunctionType menuFunctionType;

		public int param0;

		public int param1;

		public int param2;

		public int param3;

		public int param4;
	}

	public GameData gameData
	{
		get
		{
			return GameMain.data;
		}
	}

	// How the dashboard opens when a statistics plan is added: 0 not by itself, 3 always; the words
	// after the setting's name go to text.
	public int GetAutoOpenDashboardSetting(out string text)
	{
		// Returns 3 only when game data, its preferences and the auto-open preference are all
		// present and true, and 0 otherwise; text stays empty.
		text = "";
		GameData data = this.gameData;
		if (data != null && data.preferences != null && data.preferences.autoOpenDashboardOnAddStatPlan)
		{
			return 3;
		}
		return 0;
	}

	// The panels that popped up from this button's menu (its sub-menus), apart from the menu itself.
	[NonSerialized]
	public List<GameObject> popupPanels = new List<GameObject>();

	public void CloseAllPopupPanel()
	{
		// Panels already destroyed compare equal to null in Unity and are skipped; the list is
		// then emptied so no panel is destroyed twice.
		foreach (GameObject panel in this.popupPanels)
		{
			if (panel != null)
			{
				UnityEngine.Object.Destroy(panel);
			}
		}
		this.popupPanels.Clear();
	}

	// The titles of the menu's items (the field generator window names its menu).
	public string itemTitles;
}
