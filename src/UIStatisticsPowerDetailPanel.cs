/*
 * Keeps the scene references and working state for the power detail view of the statistics window.
 * Generation and consumption each get a large and a small sector graph, a scroll content area and
 * an entry prefab with its list of entries. Reusable string builders and a sort list of id, power
 * and count records are kept here as well.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;

public class UIStatisticsPowerDetailPanel : ManualBehaviour
{
	/// <summary>
	/// A plain value record of an id, its power total and a count. Since it is a struct, an entry
	/// read from tmp_sort_list is a copy, so a change to it must be written back.
	/// </summary>
	public struct IDPOWER
	{
		public int id;

		public long power;

		public int count;
	}

	[SerializeField]
	public UIStatisticsWindow statisticsWindow;

	[SerializeField]
	public UISectorGraph powerGenGraphLarge;

	[SerializeField]
	public UISectorGraph powerConGraphLarge;

	[SerializeField]
	public UISectorGraph powerGenGraphSmall;

	[SerializeField]
	public UISectorGraph powerConGraphSmall;

	[SerializeField]
	public UIButton activePowerBtn;

	[SerializeField]
	public RectTransform genScrollContentRect;

	[SerializeField]
	public RectTransform conScrollContentRect;

	[SerializeField]
	public UIStatisticsPowerDetailEntry powerGenEntryPrefab;

	[SerializeField]
	public UIStatisticsPowerDetailEntry powerConEntryPrefab;

	public List<UIStatisticsPowerDetailEntry> powerGenEntries;

	public List<UIStatisticsPowerDetailEntry> powerConEntries;

	public GameData gameData;

	public ProductionStatistics production;

	public bool powerActive;

	public StringBuilder sb1;

	public StringBuilder sb2;

	public StringBuilder sb3;

	public List<IDPOWER> tmp_sort_list;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public UIStatisticsPowerDetailPanel()
		: base()
	{
	}
}
