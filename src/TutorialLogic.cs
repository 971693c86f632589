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
}
