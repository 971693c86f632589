/*
 * Holds the scene references and runtime state for a window that lists broadcast warnings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIBroadcastWarningWindow : ManualBehaviour
{
	[SerializeField]
	public RectTransform rect;

	[SerializeField]
	public UIBroadcastWarningEntry entryPrefab;

	public const int kMargin = 8;

	/// <summary>
	/// NonSerialized, so Unity never saves it, and it stays null until code fills it at runtime.
	/// </summary>
	[NonSerialized]
	public List<UIBroadcastWarningEntry> entries;

	public bool isDone;

	public GameData gameData;

	public WarningSystem warningSystem;

	public override bool _OnInit()
	{
		this.gameData = (this.data as GameData) ?? GameMain.data;
		this.warningSystem = (this.gameData != null) ? this.gameData.warningSystem : null;
		this.entries = this.entries ?? new List<UIBroadcastWarningEntry>();
		return this.warningSystem != null;
	}

	public override void _OnFree()
	{
		for (int i = 0; i < this.entries.Count; i++)
		{
			UnityEngine.Object.Destroy(this.entries[i].gameObject);
		}
		this.entries.Clear();
		this.gameData = null;
		this.warningSystem = null;
	}

	// Each warning the warning system holds has an entry that names it and its building; the rest are hidden.
	public override void _OnUpdate()
	{
		int count = 0;
		for (int i = 1; i < this.warningSystem.warningCursor; i++)
		{
			WarningData warning = this.warningSystem.warningPool[i];
			if (warning.id != i)
			{
				continue;
			}
			if (count == this.entries.Count)
			{
				this.entries.Add(UnityEngine.Object.Instantiate<UIBroadcastWarningEntry>(this.entryPrefab, base.transform));
			}
			this.entries[count].gameObject.SetActive(true);
			this.entries[count].SetWarning(this.gameData, warning);
			count++;
		}
		for (int i = count; i < this.entries.Count; i++)
		{
			this.entries[i].gameObject.SetActive(false);
		}
		this.isDone = count == 0;
	}
}
