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
		if (this.pages.Length == 0)
		{
			this.pages = this.CreatePages(Resources.Load<TextAsset>("UI/credits").text);
		}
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
		if (VFInput.escape)
		{
			base._Close();
			return;
		}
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

	// The pages of the shipped credits text: a page for each block of lines (blocks apart by an empty line), a text
	// for each line.
	[MethodImpl(MethodImplOptions.NoInlining)]
	private UIThanksPage[] CreatePages(string credits)
	{
		string[] blocks = credits.Replace("\r", "").Trim().Split("\n\n");
		UIThanksPage[] result = new UIThanksPage[blocks.Length];
		for (int i = 0; i < blocks.Length; i++)
		{
			GameObject go = new GameObject("page" + i, typeof(RectTransform));
			go.SetActive(false);
			go.transform.SetParent(base.transform, false);
			go.AddComponent<UnityEngine.UI.Image>();
			UIThanksPage page = go.AddComponent<UIThanksPage>();
			page.credits = this;
			page.glowDuringShowTime = new AnimationCurve();
			string[] lines = blocks[i].Split('\n');
			page.texts = new UnityEngine.UI.Text[lines.Length];
			for (int j = 0; j < lines.Length; j++)
			{
				GameObject line = new GameObject("text" + j, typeof(RectTransform));
				line.transform.SetParent(go.transform, false);
				page.texts[j] = line.AddComponent<UnityEngine.UI.Text>();
				page.texts[j].text = lines[j];
			}
			result[i] = page;
		}
		return result;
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
