/*
 * Wraps a Unity Toggle with on/off sprites and object sets, plays click and hover sounds through
 * the game UI, and tracks whether the pointer is over it. Setting isOn goes through the Toggle,
 * which notifies its listeners, and updates the sprite and both object sets. SetOn changes the
 * value without notifying and updates only the sprite.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Runtime.CompilerServices;

public class UIToggle : MonoBehaviour, IPointerEnterHandler, IPointerDownHandler, IPointerExitHandler, IPointerUpHandler
{
	public RectTransform rectTransform;
	public Toggle toggle;
	public Image image;
	public Sprite onSprite;
	public Sprite offSprite;
	public GameObject[] onObjects;
	public GameObject[] offObjects;
	public UIButton.AudioSettings audios;

	/// <summary>
	/// Cleared on pointer exit, on disable and when the application loses focus, so it does not
	/// stay true after an exit event is missed.
	/// </summary>
	public bool isMouseEnter;

	// The listeners of the toggle's value, heard from the Toggle it drives.
	public event Action<bool> onValueChanged
	{
		add
		{
			// Builds a UnityAction from the Action's target and method. Remove can find the
			// listener because delegates with the same target and method compare equal.
			toggle.onValueChanged.AddListener((UnityEngine.Events.UnityAction<bool>)Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction<bool>), value.Target, value.Method));
		}
		remove
		{
			toggle.onValueChanged.RemoveListener((UnityEngine.Events.UnityAction<bool>)Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction<bool>), value.Target, value.Method));
		}
	}

	public bool isOn
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => toggle.isOn;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			// With no Toggle nothing changes, including the sprite and objects.
			if(toggle == null)
			{
				return;
			}
			toggle.isOn = value;
			if(image != null)
			{
				image.sprite = value ? onSprite : offSprite;
			}
			// onObjects are shown when on and offObjects when off.
			Array.ForEach(onObjects, go => go.SetActive(value));
			Array.ForEach(offObjects, go => go.SetActive(!value));
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerDown(PointerEventData eventData)
	{
		// Press plays the click with 1 and release with 0.
		UIRoot.instance.uiGame.SEClick(eventData.button, 1, audios);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerEnter(PointerEventData eventData)
	{
		UIRoot.instance.uiGame.SETick(1, audios);
		isMouseEnter = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerExit(PointerEventData eventData)
	{
		isMouseEnter = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerUp(PointerEventData eventData)
	{
		UIRoot.instance.uiGame.SEClick(eventData.button, 0, audios);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDisable()
	{
		isMouseEnter = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnApplicationFocus(bool focus)
    {
		if(!focus)
		{
			isMouseEnter = false;
		}
    }
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
		
	}

	// Whether the toggle is on.
	public bool onOff
	{
		get
		{
			return this.isOn;
		}
	}

	// The toggle shows the value, and tells nobody.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetOn(bool on)
	{
		if (toggle == null)
		{
			return;
		}
		toggle.SetIsOnWithoutNotify(on);
		if (image != null)
		{
			image.sprite = on ? onSprite : offSprite;
		}
	}
}
