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
}
