/*
 * Holds zoom state and shows it. RefreshUI copies progress into the bar's fill and shows
 * contentGroup only when zoomPurpose is 1. CheckZoomCondition reports whether
 * uiGame.dfTinderWindow is active. DoZoomed counts showFrame up and stops at 10.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public class UIZoomWatcher : ManualBehaviour
{
	[SerializeField] public UIGame uiGame;
	[SerializeField] public GameObject contentGroup;
	[SerializeField] public Image progressBar;
	
	public float progress;
	
	public float duringWheel;
	
	public float duringProgress;
	
	public bool canZoom;
	
	public int showFrame;
	
	public int zoomPurpose;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnOpen()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnClose()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUpdate()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool CheckZoomCondition()
	{
		return uiGame.dfTinderWindow.active;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoZoomed()
	{
		// showFrame stops at 10, however often DoZoomed is called.
		if(showFrame < 10)
		{
			++showFrame;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshUI()
	{
		// Image clamps fillAmount to 0..1, so a progress of 1.3 fills the bar fully.
		progressBar.fillAmount = progress;
		contentGroup.SetActive(zoomPurpose == 1);
	}
}
