/*
 * Shows one row of the dispenser route list: a target dispenser's icon, its name and its storage
 * contents. The list panel takes a row from its pool with InitFromPool, then fills it with
 * SetData, and puts it back with FreeIntoPool. Both button handlers reach back through
 * dispenserInspector.masterPanel to the shared routeResults list and the route renderer. A row
 * stays bound to its result only through resultIndex, so both handlers check that index against
 * the list's current size before they use it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIControlPanelDispenserRouteEntry : ManualBehaviour
{
	/// <summary>
	/// Row offset measured downward from the top of the content. It is stored as the negated
	/// anchored y, so setting 120 gives y = -120, and the getter truncates back to an int.
	/// </summary>
	public int position
	{
		get
		{
			return (int)(-this.rectTransform.anchoredPosition.y);
		}
		set
		{
			this.rectTransform.anchoredPosition = new Vector2(this.rectTransform.anchoredPosition.x, (float)(-value));
		}
	}

	public override void _OnCreate()
	{
	}

	public override void _OnDestroy()
	{
	}

	public override bool _OnInit()
	{
		return true;
	}

	public override void _OnFree()
	{
	}

	public override void _OnRegEvent()
	{
	}

	public override void _OnUnregEvent()
	{
	}

	public override void _OnOpen()
	{
	}

	public override void _OnClose()
	{
	}

	public override void _OnUpdate()
	{
	}

	public override void _OnLateUpdate()
	{
	}

	/// <summary>
	/// Only valid after SetData has resolved a dispenser, because it reads dispenser.storage and
	/// fleetCursor without a null check.
	/// </summary>
	public void UpdateStorageItem()
	{
		this.routeStorage.ResetAllItems();
		this.routeStorage.RefreshAllItems(this.dispenser.storage, this.dispenser.fleetCursor != 0);
	}

	/// <summary>
	/// The bounds check is needed because routeResults can be cleared and rebuilt while this row
	/// still holds an old index. Order matters here: the planet is selected first, then the target
	/// becomes the master dispenser, and only then are both routes drawn.
	/// </summary>
	public void OnFocusOnTheLeftPanelButtonClick(int data)
	{
		if (this.resultIndex >= 0 && this.resultIndex < this.dispenserInspector.masterPanel.routeViewPanel.routeResults.Count)
		{
			this.dispenserInspector.masterPanel.OnPlanetClick(this.planet);
			DispenserRouteResult dispenserRouteResult = this.dispenserInspector.masterPanel.routeViewPanel.routeResults[this.resultIndex];
			this.dispenserInspector.masterPanel.SetDispenserMaster(this.planet, dispenserRouteResult.targetId);
			if (this.dispenserInspector.masterPanel.renderDispenser != null)
			{
				this.dispenserInspector.masterPanel.renderDispenser.ShowOtherDispenserRoute(dispenserRouteResult.targetId, 42);
				this.dispenserInspector.masterPanel.renderDispenser.ShowInspectorDispenserRoute(40);
			}
		}
	}

	/// <summary>
	/// Draws the same two routes as the focus button but does not change the master dispenser, and
	/// it passes a different value for the target route.
	/// </summary>
	public void OnShowRouteButtonClick(int data)
	{
		if (this.resultIndex >= 0 && this.resultIndex < this.dispenserInspector.masterPanel.routeViewPanel.routeResults.Count)
		{
			DispenserRouteResult dispenserRouteResult = this.dispenserInspector.masterPanel.routeViewPanel.routeResults[this.resultIndex];
			if (this.dispenserInspector.masterPanel.renderDispenser != null)
			{
				this.dispenserInspector.masterPanel.renderDispenser.ShowOtherDispenserRoute(dispenserRouteResult.targetId, 39);
				this.dispenserInspector.masterPanel.renderDispenser.ShowInspectorDispenserRoute(40);
			}
		}
	}

	/// <summary>
	/// A row that is still marked in use is freed first, so its old storage display and route
	/// result never carry over to the new index.
	/// </summary>
	public void InitFromPool(int _index)
	{
		if (this.inUse)
		{
			this.FreeIntoPool();
		}
		this.resultIndex = _index;
		this.inUse = true;
		this.rectTransform.gameObject.SetActive(true);
	}

	public void FreeIntoPool()
	{
		this.FreeData();
		this.routeResult = DispenserRouteResult.none;
		this.resultIndex = 0;
		this.inUse = false;
		this.rectTransform.gameObject.SetActive(false);
	}

	/// <summary>
	/// The old display is reset only when the target changes. A targetId of 0
	/// (DispenserRouteResult.none), an id at or past dispenserCursor, or an empty pool slot stops
	/// the fill after the planet is stored. In that case the icon and name keep whatever they
	/// showed before.
	/// </summary>
	public void SetData(DispenserRouteResult _routeResult, PlanetData _planetData)
	{
		if (this.routeResult.targetId != _routeResult.targetId)
		{
			this.FreeData();
		}
		this.routeResult = _routeResult;
		this.planet = _planetData;
		if (this.routeResult.targetId != 0)
		{
			this.factory = _planetData.factory;
			// Keeps the dispenserPool lookup inside the range in use.
			if (this.routeResult.targetId < this.factory.transport.dispenserCursor)
			{
				this.gameData = GameMain.data;
				this.dispenser = this.factory.transport.dispenserPool[this.routeResult.targetId];
				if (this.dispenser != null)
				{
					this.isDisplayPairing = this.dispenser.pairing;
					Sprite dispenserIcon = UIControlPanelDispenserStationIconUtil.GetDispenserIcon(this.dispenser, this.factory.entityPool);
					this.dispenserIconImage.sprite = dispenserIcon;
					this.dispenserNameText.text = UIControlPanelDispenserStationIconUtil.GetDispenserName(this.dispenser, this.isDisplayPairing);
					this.routeStorage.ResetAllItems();
					this.routeStorage.RefreshAllItems(this.dispenser.storage, this.dispenser.fleetCursor != 0);
					return;
				}
			}
		}
	}

	/// <summary>
	/// Clears the storage display and drops the dispenser reference. The icon and name text are
	/// left untouched.
	/// </summary>
	public void FreeData()
	{
		this.routeStorage.ResetAllItems();
		this.routeResult = DispenserRouteResult.none;
		this.dispenser = null;
	}

	[SerializeField]
	public UIControlPanelDispenserInspector dispenserInspector;

	[SerializeField]
	public RectTransform rectTransform;

	[SerializeField]
	public Image dispenserIconImage;

	[SerializeField]
	public Text dispenserNameText;

	[SerializeField]
	public UIControlPanelDispenserRouteStorage routeStorage;

	[SerializeField]
	public Text estimatedTimeText;

	[SerializeField]
	public UIButton focusOnTheLeftPanelButton;

	[SerializeField]
	public UIButton showRouteButton;

	public DispenserRouteResult routeResult;

	public DispenserComponent dispenser;

	public PlanetFactory factory;

	public GameData gameData;

	public PlanetData planet;

	public bool isDisplayPairing;

	public bool inUse;

	/// <summary>
	/// Index into the panel's routeResults list. It is 0 when the row sits in the pool.
	/// </summary>
	public int resultIndex;
}
/// <summary>
/// One route from the inspected dispenser to targetId. targetId 0 means "no route". The squared
/// distance is used only as the sort tiebreak.
/// </summary>
public struct DispenserRouteResult
{
	public DispenserRouteResult(int _targetId, int _pairItemId, float _distanceToInspectorDispenserSqr)
	{
		this.targetId = _targetId;
		this.pairItemId = _pairItemId;
		this.distanceToInspectorDispenserSqr = _distanceToInspectorDispenserSqr;
	}

	/// <summary>
	/// All-zero result, used to mark a free or unbound row. Its targetId of 0 fails SetData's
	/// non-zero check.
	/// </summary>
	public static DispenserRouteResult none
	{
		get
		{
			return new DispenserRouteResult(0, 0, 0f);
		}
	}

	public int targetId;

	public int pairItemId;

	public float distanceToInspectorDispenserSqr;
}
