/*
 * Builds the list of routes for the inspected dispenser and shows it in a scroll view made from
 * pooled rows. SetData or _OnOpen clears the results and raises needDetermineRouteResult. At most
 * every third frame, _OnUpdate then rebuilds the results from the dispenser's itemPacks, sorts
 * them, and lays them out as pairs of pixel rows in resultPositions. A visibility pass then
 * returns every displayed row to the pool and places rows again from those pairs. Factory events
 * from GameMain.sector only raise the rebuild flag, so the work is done later in _OnUpdate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIControlPanelDispenserRouteViewPanel : ManualBehaviour
{
	/// <summary>
	/// Viewport span in content pixels. For example, with content y = 150 and a viewport height of
	/// 400, it covers 150..550.
	/// </summary>
	public int scrollViewportBegin
	{
		get
		{
			return (int)this.masterWindow.dispenserInspectorPanel.scrollView.content.anchoredPosition.y;
		}
	}

	public int scrollViewportEnd
	{
		get
		{
			return (int)(this.masterWindow.dispenserInspectorPanel.scrollView.content.anchoredPosition.y + this.masterWindow.dispenserInspectorPanel.scrollView.viewport.rect.height);
		}
	}

	public int contentHeight
	{
		set
		{
			this.masterWindow.dispenserInspectorPanel.scrollView.content.sizeDelta = new Vector2(0f, (float)value);
		}
	}

	public int contentPos
	{
		set
		{
			this.masterWindow.dispenserInspectorPanel.scrollView.content.anchoredPosition = new Vector2(0f, (float)value);
		}
	}

	/// <summary>
	/// kPrefabHeight is read once from the prefab, and every row position and the content height
	/// derive from it. These subscriptions must match the removals in _OnDestroy.
	/// </summary>
	public override void _OnCreate()
	{
		this.resultEntries = new List<UIControlPanelDispenserRouteEntry>();
		this.kPrefabHeight = (int)this.routeEntryPrefab.rectTransform.rect.height;
		this.routeResults = new List<DispenserRouteResult>();
		this.resultPositions = new List<int>();
		this.routeEntryPool = new List<UIControlPanelDispenserRouteEntry>();
		GameMain.sector.transport.onFactoryEntityChange += this.OnFactoryEntityChange;
		GameMain.sector.transport.onFactoryEntityChange += this.OnFactoryEntityChange;
		GameMain.sector.onFactoryBatchBuild += this.OnFactoryBatchBuild;
		GameMain.sector.transport.onFactoryRefreshDispenserTraffic += this.OnFactoryRefreshDispenserTraffic;
	}

	public override void _OnDestroy()
	{
		GameMain.sector.transport.onFactoryEntityChange -= this.OnFactoryEntityChange;
		GameMain.sector.transport.onFactoryEntityChange -= this.OnFactoryEntityChange;
		GameMain.sector.onFactoryBatchBuild -= this.OnFactoryBatchBuild;
		GameMain.sector.transport.onFactoryRefreshDispenserTraffic -= this.OnFactoryRefreshDispenserTraffic;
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

	/// <summary>
	/// scrollViewBeginPrev = -1 makes the next UpdateResultEntries treat the scroll position as
	/// changed.
	/// </summary>
	public override void _OnOpen()
	{
		this.routeResults.Clear();
		this.resultPositions.Clear();
		this.needDetermineEntryVisible = false;
		this.needDetermineRouteResult = true;
		this.scrollViewBeginPrev = -1;
		this.UpdataBanner();
		this.UpdateContentHeight();
		this.ResetEntryPool();
		this.UpdateResultEntries();
	}

	public override void _OnClose()
	{
		this.inspectorDispenser = null;
		this.inspectorFactory = null;
		this.routeResults.Clear();
		this.resultPositions.Clear();
		this.ClearResult();
	}

	/// <summary>
	/// The rebuild is held back until a frame that is a multiple of 3, so several events in a row
	/// cost one rebuild. The visibility pass then runs in the same call, right after the rebuild.
	/// </summary>
	public override void _OnUpdate()
	{
		if (Time.frameCount % 3 == 0 && this.needDetermineRouteResult)
		{
			this.needDetermineRouteResult = false;
			this.needDetermineEntryVisible = true;
			this.DetermineRouteResult();
		}
		if (this.needDetermineEntryVisible)
		{
			this.needDetermineEntryVisible = false;
			this.DetermineEntryVisible();
		}
	}

	public void SetData(DispenserComponent _dispenser, PlanetFactory _factory)
	{
		this.inspectorDispenser = _dispenser;
		this.inspectorFactory = _factory;
		this.OnDataChange();
	}

	/// <summary>
	/// resultPositions is not cleared here; it is replaced on the next DetermineRouteResult.
	/// </summary>
	public void OnDataChange()
	{
		this.routeResults.Clear();
		this.needDetermineRouteResult = true;
		this.scrollViewBeginPrev = -1;
		this.UpdataBanner();
		this.UpdateContentHeight();
		this.ResetEntryPool();
		this.UpdateResultEntries();
	}

	/// <summary>
	/// Every row currently shown goes back to the pool first, so rows are always built fresh from
	/// resultPositions.
	/// </summary>
	public void UpdateResultEntries()
	{
		for (int i = this.resultEntries.Count - 1; i >= 0; i--)
		{
			this.PutEntryIntoPool(this.resultEntries[i]);
			this.resultEntries.RemoveAt(i);
		}
		int scrollViewportBegin = this.scrollViewportBegin;
		int scrollViewportEnd = this.scrollViewportEnd;
		if (scrollViewportBegin != this.scrollViewBeginPrev)
		{
			this.needDetermineEntryVisible = true;
			this.scrollViewBeginPrev = scrollViewportBegin;
		}
		int i2 = 0;
		while (i2 < this.resultPositions.Count)
		{
			int num = this.resultPositions[i2];
			// Safe because resultPositions is only ever filled two values at a time: the top and
			// bottom pixel of one row.
			int num2 = this.resultPositions[i2 + 1];
			int num3 = (int)((float)(-(float)num) * 0.01f * this.normalScrollViewRect.rect.height);
			int num4 = (int)((float)(-(float)num2) * 0.01f * this.normalScrollViewRect.rect.height);
			// Each pair's scaled top and bottom are compared against the current viewport bounds
			// to decide whether that row is built.
			if (num3 > scrollViewportBegin || num3 < scrollViewportEnd || num4 > scrollViewportBegin || num4 < scrollViewportEnd)
			{
				UIControlPanelDispenserRouteEntry uicontrolPanelDispenserRouteEntry = this.TakeEntryFromPool(i2 / 2);
				uicontrolPanelDispenserRouteEntry.SetData((i2 / 2 < this.routeResults.Count) ? this.routeResults[i2 / 2] : DispenserRouteResult.none, this.inspectorFactory.planet);
				RectTransform component = uicontrolPanelDispenserRouteEntry.GetComponent<RectTransform>();
				component.SetParent(this.normalContentRect, false);
				// The row is placed at the unscaled top pixel, negated, because content grows
				// downward.
				component.anchoredPosition = new Vector2(0f, (float)(-(float)num));
				this.resultEntries.Add(uicontrolPanelDispenserRouteEntry);
			}
			i2 += 2;
		}
	}

	/// <summary>
	/// Uses the first entry of each string table; "{0}" is replaced with the route count.
	/// </summary>
	public void UpdataBanner()
	{
		int count = this.routeResults.Count;
		if (count > 0)
		{
			this.normalRouteAmountText.text = UIControlPanelDispenserInspectorPanel.routesFoundFormat[0].Replace("{0}", count.ToString());
			return;
		}
		this.normalRouteAmountText.text = UIControlPanelDispenserInspectorPanel.noRouteFound[0];
	}

	/// <summary>
	/// Every non-zero itemPacks value becomes one result, with duplicates included. The results are
	/// then sorted and stacked. For example, with kPrefabHeight 60 and 3 results, the pairs are
	/// (0,59), (60,119) and (120,179). If the dispenser is null, the method returns after clearing
	/// only the positions, and the old routeResults stay in place.
	/// </summary>
	public void DetermineRouteResult()
	{
		this.resultPositions.Clear();
		if (this.inspectorDispenser == null)
		{
			return;
		}
		this.routeResults.Clear();
		int num = 0;
		while (num < this.inspectorDispenser.itemPacks.Length)
		{
			int num2 = this.inspectorDispenser.itemPacks[num];
			if (num2 != 0)
			{
				this.AddToRouteResult(num2);
			}
			num++;
		}
		this.routeResults.Sort(new Comparison<DispenserRouteResult>(this.DispenserRouteResultComparer));
		int num3 = 0;
		for (int i = 0; i < this.routeResults.Count; i++)
		{
			this.resultPositions.Add(num3);
			this.resultPositions.Add(num3 + this.kPrefabHeight - 1);
			num3 += this.kPrefabHeight;
		}
		// With no results, one placeholder pair is still kept, matching the one-row minimum in
		// UpdateContentHeight.
		if (num3 == 0)
		{
			this.resultPositions.Add(0);
			this.resultPositions.Add(this.kPrefabHeight - 1);
		}
		this.UpdateContentHeight();
		this.UpdataBanner();
	}

	public void DetermineEntryVisible()
	{
		for (int i = this.resultEntries.Count - 1; i >= 0; i--)
		{
			this.PutEntryIntoPool(this.resultEntries[i]);
			this.resultEntries.RemoveAt(i);
		}
		int scrollViewportBegin = this.scrollViewportBegin;
		int scrollViewportEnd = this.scrollViewportEnd;
		for (int j = 0; j < this.resultPositions.Count; j += 2)
		{
			int num = this.resultPositions[j];
			int num2 = this.resultPositions[j + 1];
			int num3 = (int)((float)(-(float)num) * 0.01f * this.normalScrollViewRect.rect.height);
			int num4 = (int)((float)(-(float)num2) * 0.01f * this.normalScrollViewRect.rect.height);
			if (num3 > scrollViewportBegin || num3 < scrollViewportEnd || num4 > scrollViewportBegin || num4 < scrollViewportEnd)
			{
				int num5 = j / 2;
				UIControlPanelDispenserRouteEntry uicontrolPanelDispenserRouteEntry = this.TakeEntryFromPool(num5);
				uicontrolPanelDispenserRouteEntry.SetData((num5 < this.routeResults.Count) ? this.routeResults[num5] : DispenserRouteResult.none, this.inspectorFactory.planet);
				RectTransform component = uicontrolPanelDispenserRouteEntry.GetComponent<RectTransform>();
				component.SetParent(this.normalContentRect, false);
				component.anchoredPosition = new Vector2(0f, (float)(-(float)num));
				this.resultEntries.Add(uicontrolPanelDispenserRouteEntry);
			}
		}
	}

	/// <summary>
	/// pairItemId is the itemIds entry of the first slot whose pack equals otherId, or -1 if none
	/// matches. The distance is always stored as 0, so the comparer's distance tiebreak returns 0
	/// for these results.
	/// </summary>
	public void AddToRouteResult(int otherId)
	{
		if (this.inspectorDispenser == null)
		{
			return;
		}
		if (otherId == 0)
		{
			return;
		}
		int num = -1;
		for (int i = 0; i < this.inspectorDispenser.itemPacks.Length; i++)
		{
			if (this.inspectorDispenser.itemPacks[i] == otherId)
			{
				num = this.inspectorDispenser.itemIds[i];
				break;
			}
		}
		this.routeResults.Add(new DispenserRouteResult(otherId, num, 0f));
	}

	/// <summary>
	/// Reuses the most recently pooled row, taken last-in first-out, or clones the prefab when the
	/// pool is empty. The caller is responsible for parenting and positioning the row.
	/// </summary>
	public UIControlPanelDispenserRouteEntry TakeEntryFromPool(int _idx)
	{
		UIControlPanelDispenserRouteEntry uicontrolPanelDispenserRouteEntry;
		if (this.routeEntryPool.Count == 0)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.routeEntryPrefab.gameObject);
			uicontrolPanelDispenserRouteEntry = gameObject.GetComponent<UIControlPanelDispenserRouteEntry>();
		}
		else
		{
			uicontrolPanelDispenserRouteEntry = this.routeEntryPool[this.routeEntryPool.Count - 1];
			this.routeEntryPool.RemoveAt(this.routeEntryPool.Count - 1);
		}
		uicontrolPanelDispenserRouteEntry.InitFromPool(_idx);
		return uicontrolPanelDispenserRouteEntry;
	}

	public void UpdateContentHeight()
	{
		// For example, 3 results with a 60-pixel prefab give a content height of 180; an empty
		// list still gives 60.
		int num = this.routeResults.Count>0?this.routeResults.Count * this.kPrefabHeight : 1 * this.kPrefabHeight;
		this.contentHeight = num;
	}

	public void PutEntryIntoPool(UIControlPanelDispenserRouteEntry entry)
	{
		if (entry != null)
		{
			entry.FreeIntoPool();
			this.routeEntryPool.Add(entry);
		}
	}

	/// <summary>
	/// Destroys the GameObject of any pooled entry whose instance ID already appeared earlier in
	/// the list. It then returns all rows on screen to the pool.
	/// </summary>
	public void ResetEntryPool()
	{
		List<int> list = new List<int>();
		using (List<UIControlPanelDispenserRouteEntry>.Enumerator enumerator = this.routeEntryPool.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				UIControlPanelDispenserRouteEntry uicontrolPanelDispenserRouteEntry = enumerator.Current;
				int instanceID = uicontrolPanelDispenserRouteEntry.gameObject.GetInstanceID();
				if (list.IndexOf(instanceID) >= 0)
				{
					UnityEngine.Object.Destroy(uicontrolPanelDispenserRouteEntry.gameObject);
				}
				else
				{
					list.Add(instanceID);
				}
			}
		}
		for (int i = this.resultEntries.Count - 1; i >= 0; i--)
		{
			this.PutEntryIntoPool(this.resultEntries[i]);
			this.resultEntries.RemoveAt(i);
		}
	}

	public void ClearResult()
	{
		this.routeResults.Clear();
		this.resultPositions.Clear();
	}

	/// <summary>
	/// Uses entityId directly as a dispenserPool index. A rebuild is flagged only when that slot
	/// holds the dispenser being inspected.
	/// </summary>
	public void OnFactoryEntityChange(PlanetFactory factory, int entityId)
	{
		if (factory != this.inspectorFactory)
		{
			return;
		}
		TransportComponent transport = factory.transport;
		if (transport == null || entityId >= transport.dispenserCursor)
		{
			return;
		}
		DispenserComponent dispenserComponent = transport.dispenserPool[entityId];
		if (dispenserComponent == null)
		{
			return;
		}
		if (dispenserComponent != this.inspectorDispenser)
		{
			return;
		}
		this.needDetermineRouteResult = true;
	}

	public void OnFactoryEntityChange(PlanetFactory factory, int entityId, int oldPrebuildId)
	{
		if (factory != this.inspectorFactory)
		{
			return;
		}
		TransportComponent transport = factory.transport;
		if (transport == null)
		{
			return;
		}
		if (entityId >= transport.dispenserCursor)
		{
			return;
		}
		DispenserComponent dispenserComponent = transport.dispenserPool[entityId];
		if (dispenserComponent == null)
		{
			return;
		}
		if (dispenserComponent != this.inspectorDispenser)
		{
			return;
		}
		this.needDetermineRouteResult = true;
	}

	/// <summary>
	/// A batch build triggers a rebuild only once the inspected dispenser reports isInvalid.
	/// </summary>
	public void OnFactoryBatchBuild(PlanetFactory factory)
	{
		if (factory != this.inspectorFactory)
		{
			return;
		}
		TransportComponent transport = factory.transport;
		if (transport == null)
		{
			return;
		}
		if (this.inspectorDispenser == null)
		{
			return;
		}
		if (!this.inspectorDispenser.isInvalid)
		{
			return;
		}
		this.needDetermineRouteResult = true;
	}

	/// <summary>
	/// Flags a rebuild only when keyId matches a target already listed, so traffic changes on
	/// unrelated dispensers are ignored.
	/// </summary>
	public void OnFactoryRefreshDispenserTraffic(PlanetFactory factory, int keyId)
	{
		if (factory != this.inspectorFactory)
		{
			return;
		}
		TransportComponent transport = factory.transport;
		if (transport == null)
		{
			return;
		}
		bool flag = false;
		for (int i = 0; i < this.routeResults.Count; i++)
		{
			DispenserRouteResult dispenserRouteResult = this.routeResults[i];
			if (dispenserRouteResult.targetId != 0 && dispenserRouteResult.targetId == keyId)
			{
				flag = true;
				break;
			}
		}
		if (flag)
		{
			this.needDetermineRouteResult = true;
		}
	}

	/// <summary>
	/// A target whose currentStationOrder is at least the inspected dispenser's sorts before one
	/// that is not. Ties fall back to ascending squared distance. For example, with the inspector
	/// at order 5, a target at order 7 sorts before a target at order 3, whatever their distances.
	/// </summary>
	public int DispenserRouteResultComparer(DispenserRouteResult x, DispenserRouteResult y)
	{
		bool flag = false;
		bool flag2 = false;

		if (this.inspectorFactory != null &&
			this.inspectorFactory.transport != null &&
			this.inspectorDispenser != null)
		{
			DispenserComponent[] dispenserPool = this.inspectorFactory.transport.dispenserPool;

			if (x.targetId != 0 &&
				x.targetId < this.inspectorFactory.transport.dispenserCursor &&
				dispenserPool != null)
			{
				DispenserComponent dispenserComponent = dispenserPool[x.targetId];
				if (dispenserComponent != null &&
					dispenserComponent.currentStationOrder >= this.inspectorDispenser.currentStationOrder)
				{
					flag = true;
				}
			}

			if (y.targetId != 0 &&
				y.targetId < this.inspectorFactory.transport.dispenserCursor &&
				dispenserPool != null)
			{
				DispenserComponent dispenserComponent2 = dispenserPool[y.targetId];
				if (dispenserComponent2 != null &&
					dispenserComponent2.currentStationOrder >= this.inspectorDispenser.currentStationOrder)
				{
					flag2 = true;
				}
			}
		}

		if (flag && !flag2)
		{
			return -1;
		}

		if (!flag && flag2)
		{
			return 1;
		}

		if (x.distanceToInspectorDispenserSqr < y.distanceToInspectorDispenserSqr)
		{
			return -1;
		}

		if (x.distanceToInspectorDispenserSqr > y.distanceToInspectorDispenserSqr)
		{
			return 1;
		}

		return 0;
	}

	[SerializeField]
	public UIControlPanelWindow masterWindow;

	[SerializeField]
	public RectTransform rectTransform;

	[SerializeField]
	public UIControlPanelDispenserRouteEntry routeEntryPrefab;

	[SerializeField]
	public RectTransform normalContentRect;

	[SerializeField]
	public RectTransform normalScrollViewRect;

	[SerializeField]
	public Text normalRouteAmountText;

	public DispenserComponent inspectorDispenser;

	public PlanetFactory inspectorFactory;

	public List<DispenserRouteResult> routeResults;

	/// <summary>
	/// Flat list of (top, bottom) pixel pairs, with one pair per entry of routeResults.
	/// </summary>
	public List<int> resultPositions;

	public int kPrefabHeight;

	public List<UIControlPanelDispenserRouteEntry> resultEntries;

	public List<UIControlPanelDispenserRouteEntry> routeEntryPool;

	[SerializeField]
	public int entryMaxShowCount;

	public bool needDetermineEntryVisible;

	public bool needDetermineRouteResult;

	/// <summary>
	/// Last viewport start seen by UpdateResultEntries. The value -1 forces the next call to flag a
	/// visibility pass.
	/// </summary>
	public int scrollViewBeginPrev;
}
