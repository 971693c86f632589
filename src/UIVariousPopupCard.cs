/*
 * State of one popup card for an achievement or a milestone: its UI parts, the owning group,
 * position fields, animation state, a timer and a hover flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIVariousPopupCard : ManualBehaviour
{
	public enum CardType
	{
		None = 0,
		Achievement = 1,
		Milestone = 2
	}

	public UIVariousPopupGroup group;

	public CardType cardType;

	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public Animation anim;

	[SerializeField]
	public Image icon;

	[SerializeField]
	public Text typeText;

	[SerializeField]
	public Text nameText;

	[SerializeField]
	public Text descText;

	[SerializeField]
	public Text closeTip;

	/// <summary>
	/// Runtime only; NonSerialized keeps Unity from saving this value or targetPosition.
	/// </summary>
	[NonSerialized]
	public float position;

	[NonSerialized]
	public float targetPosition;

	public AnimationState animState;

	public float time;

	public bool pointerHover;
}
