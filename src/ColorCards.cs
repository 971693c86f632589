using System;
using System.Collections.Generic;

public static class ColorCards
{
	// The colour card groups that are in use (registered while they are initialised).
	public static List<UIMechaColorCards> cards = new List<UIMechaColorCards>();

	// While true, forceApplyAll only shows the colours and does not mark the planet colours changed.
	public static bool forceNoNotify;

	public static void Register(UIMechaColorCards card)
	{
		if (card != null && !ColorCards.cards.Contains(card))
		{
			ColorCards.cards.Add(card);
		}
	}

	public static void Unregister(UIMechaColorCards card)
	{
		ColorCards.cards.Remove(card);
	}

	// Shows the colours of their targets on every card group, and writes them back to the targets.
	public static void forceApplyAll()
	{
		for (int i = 0; i < ColorCards.cards.Count; i++)
		{
			UIMechaColorCards card = ColorCards.cards[i];
			if (card == null || card.usedIndex == null)
			{
				continue;
			}
			card.RefreshColorCards();
			if (!ColorCards.forceNoNotify)
			{
				for (int j = 0; j < card.usedIndex.Length; j++)
				{
					card.SetTargetColor(j, card.GetTargetColor(j));
				}
			}
		}
	}

	// Clears the mecha colours kept in the history (their state in a new game) and shows them on every card.
	public static void forceSetConfigDefault()
	{
		if (GameMain.history != null && GameMain.history.mechaColors != null)
		{
			Array.Clear(GameMain.history.mechaColors, 0, GameMain.history.mechaColors.Length);
		}
		bool noNotify = ColorCards.forceNoNotify;
		ColorCards.forceNoNotify = true;
		ColorCards.forceApplyAll();
		ColorCards.forceNoNotify = noNotify;
	}
}
