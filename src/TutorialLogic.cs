/*
 * Runs the tutorial triggers for one game. Init builds three fixed extra determinators and, by
 * reflection, one determinator for each still-locked tutorial proto that names a
 * TutorialDeterminator subclass; each one gets this logic, the history and the UI. GameTick ticks
 * the extras, then the per-tutorial ones, then shows and removes each queued popup that is due, so
 * determinators fill popOrders and this loop drains it. Free releases all of them and drops the
 * references.
 */
using System;
using System.Collections.Generic;

public class TutorialLogic
{
	public GameData gameData;
	public GameHistoryData history;
	public UIGame uiGame;
	public Dictionary<int, TutorialDeterminator> determinators;
	public TOR_Ex_ResearchSlow extraResearchSlow;
	public TOR_Ex_SailSpeedSlow extraSailSpeedSlow;
	public TOR_Ex_FlightMode extraFlightMode;
	public event Action<int, int, int> onBuild;
	public event Action onRecipeCopyTip;
	public List<TutorialPopupDesc> popOrders;

	/// <summary>
	/// Must run before GameTick, which reads popOrders without a null check.
	/// </summary>
	public void Init(GameData _gameData)
	{
		this.gameData = _gameData;
		this.history = _gameData.history;
		this.uiGame = (UIRoot.instance != null) ? UIRoot.instance.uiGame : null;
		this.determinators = new Dictionary<int, TutorialDeterminator>();
		this.popOrders = new List<TutorialPopupDesc>();
		this.extraResearchSlow = new TOR_Ex_ResearchSlow();
		this.extraSailSpeedSlow = new TOR_Ex_SailSpeedSlow();
		this.extraFlightMode = new TOR_Ex_FlightMode();
		// The three extras get proto id 0 and no parameters, and they stay outside the
		// determinators dictionary.
		TutorialDeterminator[] extras = new TutorialDeterminator[] { this.extraResearchSlow, this.extraSailSpeedSlow, this.extraFlightMode };
		foreach (TutorialDeterminator extra in extras)
		{
			extra.tutorialLogic = this;
			extra.history = this.history;
			extra.uiGame = this.uiGame;
			extra.Init(_gameData, 0, new long[0]);
		}
		// The determinator that each tutorial still locked names, made from its class.
		foreach (TutorialProto proto in LDB.tutorials.dataArray)
		{
			Type type = string.IsNullOrEmpty(proto.DeterminatorName) ? null : typeof(TutorialDeterminator).Assembly.GetType(proto.DeterminatorName);
			// Skips protos with no name, a name not found in that assembly, a type not derived
			// from TutorialDeterminator, or an id already unlocked, so finished tutorials get no
			// determinator after a load.
			if (type == null || !typeof(TutorialDeterminator).IsAssignableFrom(type) || this.history.tutorialUnlocked.Contains(proto.ID))
			{
				continue;
			}
			// The type needs a public parameterless constructor; without one,
			// Activator.CreateInstance throws and Init stops.
			TutorialDeterminator determinator = (TutorialDeterminator)Activator.CreateInstance(type);
			determinator.tutorialLogic = this;
			determinator.history = this.history;
			determinator.uiGame = this.uiGame;
			determinator.Init(_gameData, proto.ID, proto.DeterminatorParams ?? new long[0]);
			// The indexer assigns rather than adds, so a repeated proto ID keeps the last
			// determinator instead of throwing.
			this.determinators[proto.ID] = determinator;
		}
	}

	public void Free()
	{
		if (this.determinators != null)
		{
			foreach (TutorialDeterminator determinator in this.determinators.Values)
			{
				determinator.Free();
			}
			this.determinators.Clear();
		}
		if (this.extraResearchSlow != null)
		{
			this.extraResearchSlow.Free();
			// Setting each extra to null makes GameTick's null checks skip it once it is freed.
			this.extraResearchSlow = null;
		}
		if (this.extraSailSpeedSlow != null)
		{
			this.extraSailSpeedSlow.Free();
			this.extraSailSpeedSlow = null;
		}
		if (this.extraFlightMode != null)
		{
			this.extraFlightMode.Free();
			this.extraFlightMode = null;
		}
		if (this.popOrders != null)
		{
			// popOrders is cleared but not set to null, so GameTick's loop still runs, over an
			// empty list.
			this.popOrders.Clear();
		}
		this.gameData = null;
		this.history = null;
		this.uiGame = null;
	}

	public void GameTick(long time)
	{
		if (this.extraResearchSlow != null)
		{
			this.extraResearchSlow.GameTick(time);
		}
		if (this.extraSailSpeedSlow != null)
		{
			this.extraSailSpeedSlow.GameTick(time);
		}
		if (this.extraFlightMode != null)
		{
			this.extraFlightMode.GameTick(time);
		}
		if (this.determinators != null)
		{
			foreach (TutorialDeterminator determinator in this.determinators.Values)
			{
				determinator.GameTick(time);
			}
		}
		// The popups whose second has come show as tips in the game UI.
		for (int i = 0; i < this.popOrders.Count; i++)
		{
			TutorialPopupDesc order = this.popOrders[i];
			if (time < order.seconds * 60L)
			{
				continue;
			}
			// RemoveAt gets the old i and the decrement cancels the loop step, so the next order
			// is checked at the same index. With [due A, B], A goes, i drops to -1, and then 0
			// checks B.
			this.popOrders.RemoveAt(i--);
			// The order is removed even when there is no UI, so its tip is dropped rather than
			// kept.
			if (this.uiGame != null)
			{
				this.uiGame.tutorialTip._Open();
				this.uiGame.tutorialTip.PopupTutorialTip(order.tutorialId, order.functionId, order.color, ref order.overrideText, false);
			}
		}
	}
}
