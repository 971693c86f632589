/*
 * Holds one group row of a goal panel: its GoalData, the info entries listed under it, and layout
 * values. The layout values pair a wanted height and position with a target one, alongside
 * animation state and a completion delay timer. Registration and unregistration only chain to
 * ManualBehaviour's base, and _OnInit reports false. The height and position properties read as
 * zero, and IsUIGoalInfoExist reports no match with a null entry. Callers therefore get no stored
 * layout back through these members, only through the public fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGoalGroupEntry : ManualBehaviour
{
	[SerializeField]
	public RectTransform rect;

	[SerializeField]
	public UIGoalPanel uiGoalPanel;

	[SerializeField]
	public RectTransform infoContent;

	[SerializeField]
	public Image manualIgnoreImage;

	[SerializeField]
	public UIButton manualIgnoreButton;

	[SerializeField]
	public Text nameText;

	[SerializeField]
	public Animation anim;

	[SerializeField]
	public RectTransform lightSweepRect;

	[NonSerialized]
	public bool needSetStartPos;

	[NonSerialized]
	public bool isAnimation;

	[NonSerialized]
	public float bottomExtraPadding;

	public GoalData goalData;

	public List<UIGoalInfoEntry> goalInfoEntries;

	public int infoContentTopOffset;

	[NonSerialized]
	public float wantHeight;

	[NonSerialized]
	public float targetHeight;

	[NonSerialized]
	public float relatedWantPosY;

	[NonSerialized]
	public float targetPosY;

	[NonSerialized]
	public float relatedWantPosX;

	[NonSerialized]
	public float targetPosX;

	[NonSerialized]
	public AnimationState animState;

	[NonSerialized]
	public float animTime;

	public float groupCompletedOutDelayTimer;

	public int protoId
	{
		get
		{
			return 0;
		}
	}

	public float infoContentHeight
	{
		get
		{
			return 0f;
		}
		set
		{
		}
	}

	public float height
	{
		get
		{
			return 0f;
		}
		set
		{
		}
	}

	public float relatedPosY
	{
		get
		{
			return 0f;
		}
		set
		{
		}
	}

	public float relatedPosX
	{
		get
		{
			return 0f;
		}
		set
		{
		}
	}

	public bool isMovingAlongXAxis
	{
		get
		{
			return false;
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
		return false;
	}

	public override void _OnFree()
	{
	}

	public override void _OnRegEvent()
	{
		base._OnRegEvent();
	}

	public override void _OnUnregEvent()
	{
		// Unregistration only hands on to the base, matching _OnRegEvent, which does the same.
		base._OnUnregEvent();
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

	public void DetermineEntry()
	{
	}

	public void DetermineTransform()
	{
	}

	/// <summary>
	/// The out entry is set to null before returning false. Callers must test the result before
	/// using infoEntry.
	/// </summary>
	public bool IsUIGoalInfoExist(int _protoId, out UIGoalInfoEntry infoEntry)
	{
		infoEntry = null;
		return false;
	}

	public void OnClickIgnoreButton(int data)
	{
	}

	public void OnPointerEnter()
	{
	}

	public void OnPointerExit()
	{
	}
}
