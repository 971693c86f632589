/*
 * The credits screen: its thanks pages shown one after another from the first. A page turns when it
 * has been shown its showTime, or, for a page that scrolls its texts, when it raises turnPageEvent
 * at the end of its scroll; after the last page the screen closes.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;

public class UICredits : ManualBehaviour
{
	public UIThanksPage[] pages;

	public UnityEvent turnPageEvent = new UnityEvent();

	// The page shown.
	[NonSerialized]
	public int pageIndex;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnCreate()
	{
		for (int i = 0; i < this.pages.Length; i++)
		{
			this.pages[i].index = i;
			if (this.pages[i].texts.Length > 0)
			{
				this.pages[i].textsOriPos = this.pages[i].texts[0].rectTransform.anchoredPosition;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnRegEvent()
	{
		this.turnPageEvent.AddListener(new UnityAction(this.TurnPage));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUnregEvent()
	{
		this.turnPageEvent.RemoveListener(new UnityAction(this.TurnPage));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnOpen()
	{
		this.ShowPage(0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnClose()
	{
		this.ShowPage(-1);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUpdate()
	{
		if (this.pageIndex < 0 || this.pageIndex >= this.pages.Length)
		{
			return;
		}
		UIThanksPage page = this.pages[this.pageIndex];
		if (!page.isSpecial && page.time >= page.showTime)
		{
			this.TurnPage();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TurnPage()
	{
		if (this.pageIndex + 1 >= this.pages.Length)
		{
			base._Close();
			return;
		}
		this.ShowPage(this.pageIndex + 1);
	}

	// Only the page at index is active (none for -1); it starts with its texts where they began.
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ShowPage(int index)
	{
		this.pageIndex = index;
		for (int i = 0; i < this.pages.Length; i++)
		{
			this.pages[i].gameObject.SetActive(i == index);
		}
		if (index >= 0 && index < this.pages.Length)
		{
			this.pages[index].ResetTextsPosition();
		}
	}
}
