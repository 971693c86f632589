/*
 * Holds an int tag and relays pointer activity to subscribers through four events whose add and
 * remove accessors wrap private delegate fields. It also stores a behaviour resolved by a
 * caller-supplied function.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIEventReceiver : MonoBehaviour
{
	public int data;

	[NonSerialized]
	public bool isPointerEnter;

	[NonSerialized]
	public bool isPointerDown;

	/// <summary>
	/// Private, so only this class can invoke the handlers; outside code can only subscribe or
	/// unsubscribe through the events.
	/// </summary>
	private Action<int, PointerEventData> mouseDownHandler;

	private Action<int, PointerEventData> mouseUpHandler;

	private Action<int> clickHandler;

	private Action<int> rightClickHandler;

	public event Action<int, PointerEventData> onMouseDown
	{
		// += builds a multicast delegate, so adding the same handler twice makes it run twice, and
		// -= removes only its last occurrence. The accessors of the other three events behave the
		// same way.
		add
		{
			mouseDownHandler += value;
		}
		remove
		{
			mouseDownHandler -= value;
		}
	}

	public event Action<int, PointerEventData> onMouseUp
	{
		add
		{
			mouseUpHandler += value;
		}
		remove
		{
			mouseUpHandler -= value;
		}
	}

	public event Action<int> onClick
	{
		add
		{
			clickHandler += value;
		}
		remove
		{
			clickHandler -= value;
		}
	}

	public event Action<int> onRightClick
	{
		add
		{
			rightClickHandler += value;
		}
		remove
		{
			rightClickHandler -= value;
		}
	}

	public void OnDisable()
	{
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
	}

	public void OnPointerExit(PointerEventData eventData)
	{
	}

	public void OnPointerDown(PointerEventData eventData)
	{
	}

	public void OnPointerUp(PointerEventData eventData)
	{
	}

	public void OnPointerClick(PointerEventData eventData)
	{
	}

	// The behaviour that the receiver's events are for, resolved from the target object.
	[NonSerialized]
	public MonoBehaviour eventTarget;

	/// <summary>
	/// Calls resolve once and stores its result, even null, replacing the previous target; a null
	/// resolve throws before the field is touched.
	/// </summary>
	public void UpdateEventTarget(GameObject target, Func<GameObject, MonoBehaviour> resolve)
	{
		this.eventTarget = resolve(target);
	}
}
