/*
 * Shows a set of colour cards tied to a target object and opens a shared colour picker to edit
 * them. usedIndex maps each card to a slot in the target's colour array. For BlueprintCopyTool,
 * MechaForge, GameMain or MechaBoneData targets that array is the global mecha colour history; for
 * a MechaAppearance it is the appearance's main colours. The picker is declared with this
 * component as owner and its response redraws the cards from the target. Instances register with
 * ColorCards on init and unregister on free.
 */
#pragma warning disable
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIMechaColorCards : ManualBehaviour
{
	[NonSerialized]
	public object colorTarget;
	[NonSerialized]
	public int targetIndex;

	public RectTransform rectTrans;

	/// <summary>
	/// Card i reads and writes slot usedIndex[i]; its length sets how many cards get buttons and
	/// colours, so colorCards, colorButton, colorUIButtons and colorUsage need at least that many
	/// entries.
	/// </summary>
	public int[] usedIndex;

	public Image[] colorCards;
	public string[] colorUsage;
	public UIMechaEditorColorPicker colorPicker;

	public EHorzAlignment alignment;
	public bool pickerPosFix;
	public bool readOnly = false;

	public Button[] colorButton;
	public UIButton[] colorUIButtons;

	// The index of the card picked for painting, -1 when none is.
	[NonSerialized]
	public int currentSelector = -1;

	public override bool _OnInit()
	{
		ColorCards.Register(this);
		return base._OnInit();
	}

	public override void _OnFree()
	{
		ColorCards.Unregister(this);
		base._OnFree();
	}

	// Shows the colours on the cards (as many as there are of both) and hides the other cards.
	public void SetColors(Color32[] colors)
	{
		for (int i = 0; i < colorCards.Length; i++)
		{
			bool shown = colors != null && i < colors.Length;
			colorCards[i].gameObject.SetActive(shown);
			if (shown)
			{
				colorCards[i].color = colors[i];
			}
		}
	}

	public void HideAllCards()
	{
		for (int i = 0; i < colorCards.Length; i++)
		{
			colorCards[i].gameObject.SetActive(false);
		}
	}

	public void UpdateColorList()
	{
		RefreshLayout();
		RefreshColorCards();
	}

	public override void _OnCreate()
	{
		base._OnCreate();

		for (int i = 0; i < usedIndex.Length; i++)
		{
			colorButton[i] = colorCards[i].GetComponentInChildren<Button>();
			// Each card's button gets a UIButton that shows its usage text as a tip after a short
			// delay.
			UIButton uibtn = colorButton[i].EnsureComponent<UIButton>();
			uibtn.tips.delay = 0.05f;
			uibtn.tips.tipText = colorUsage[i];
			colorUIButtons[i] = uibtn;
		}
	}

	public override void _OnDestroy()
	{
		// The arrays are emptied but keep their length, so a later _OnCreate can fill them again.
		Array.Clear(colorButton, 0, colorButton.Length);
		Array.Clear(colorUIButtons, 0, colorUIButtons.Length);
		base._OnDestroy();
	}

	public override void _OnOpen()
	{
		RefreshLayout();
		RefreshColorCards();
	}

	public override void _OnClose()
	{
	}

	public override void _OnUpdate()
	{
	}

	public void RefreshLayout()
	{
	    // readOnly applies to every button at once, not to single cards.
	    if (readOnly)
	    {
	        foreach (var btn in colorButton)
	            btn.interactable = false;
	    }
	    else
	    {
	        foreach (var btn in colorButton)
	            btn.interactable = true;
	    }
	}
	
	public void RefreshColorCards()
	{
		for (int i = 0; i < usedIndex.Length; i++)
			colorCards[i].color = GetTargetColor(i);
	}

	public Color32 GetTargetColor(int index)
	{

		if (colorTarget is BlueprintCopyTool || colorTarget is MechaForge || colorTarget is GameMain)
			return GameMain.history.mechaColors[usedIndex[index]];
		else if (colorTarget is MechaBoneData)
			return GameMain.history.mechaColors[usedIndex[index]];
		else if (colorTarget is MechaAppearance)
			return ((MechaAppearance)colorTarget).mainColors[usedIndex[index]];
		// A null or other target gives a default Color32.
		return new Color32();
	}

	public void SetTargetColor(int index, Color32 color)
	{
		if (colorTarget is BlueprintCopyTool || colorTarget is MechaForge || colorTarget is GameMain)
			GameMain.history.mechaColors[usedIndex[index]] = color;
		else if (colorTarget is MechaBoneData)
			GameMain.history.mechaColors[usedIndex[index]] = color;
		else if (colorTarget is MechaAppearance)
			((MechaAppearance)colorTarget).mainColors[usedIndex[index]] = color;
		// Every write marks the planet aux colours as changed, whatever the target.
		UIRoot.instance.uiGame.planetAux.vegeColorChanged = true;
	}

	public void OnCardButtonClick(int _index)
	{
		colorPicker.Declare(this, _index, true, GetTargetColor(_index), null, pickerPosFix);
		colorPicker.transform.localPosition = Vector3.zero;
		colorPicker._Open();
	}

	public void OnColorPickerResponse(object _target, int _index)
	{
		// The response is ignored once this component is destroyed or inactive.
		if (this && this.active)
		{
			RefreshColorCards();
		}
	}
}
