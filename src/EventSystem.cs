using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

// The game's event system: the UI's event system, and the helpers with which a window joins a control's
// event to its listener and parts them again.
public class EventSystem : UnityEngine.EventSystems.EventSystem
{
	// The relays of the listeners that take no data, by button and listener, so that they can be removed; they go
	// with their button.
	private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<UIButton, Dictionary<Action, Action<int>>> s_Relays = new System.Runtime.CompilerServices.ConditionalWeakTable<UIButton, Dictionary<Action, Action<int>>>();

	public static void AddUIButtonClickListener(UIButton button, Action<int> listener)
	{
		button.onClick.AddListener(listener);
	}

	public static void RemoveUIButtonClickListener(UIButton button, Action<int> listener)
	{
		button.onClick.RemoveListener(listener);
	}

	public static void AddUIButtonClickListener(UIButton button, Action listener)
	{
		EventSystem.RemoveUIButtonClickListener(button, listener);
		Action<int> relay = (int data) => listener();
		EventSystem.s_Relays.GetOrCreateValue(button)[listener] = relay;
		button.onClick.AddListener(relay);
	}

	public static void RemoveUIButtonClickListener(UIButton button, Action listener)
	{
		Dictionary<Action, Action<int>> relays;
		Action<int> relay;
		if (EventSystem.s_Relays.TryGetValue(button, out relays) && relays.Remove(listener, out relay))
		{
			button.onClick.RemoveListener(relay);
		}
	}

	public static void AddUIButtonClickListener(Button button, UnityAction listener)
	{
		button.onClick.AddListener(listener);
	}

	public static void RemoveUIButtonClickListener(Button button, UnityAction listener)
	{
		button.onClick.RemoveListener(listener);
	}

	public static void AddSliderOnValueChangedIntListener(Slider slider, UnityAction<float> listener)
	{
		slider.onValueChanged.AddListener(listener);
	}

	public static void RemoveSliderOnValueChangedIntListener(Slider slider, UnityAction<float> listener)
	{
		slider.onValueChanged.RemoveListener(listener);
	}

	// The methods (by name, on every open behaviour of a class) called when a game UI event happens.
	private static readonly Dictionary<EUIEvent, List<(string, Type)>> s_PathClasses = new Dictionary<EUIEvent, List<(string, Type)>>();

	public static void RegEventPathClass(EUIEvent evt, string methodName, Type type)
	{
		List<(string, Type)> list;
		if (!EventSystem.s_PathClasses.TryGetValue(evt, out list))
		{
			list = EventSystem.s_PathClasses[evt] = new List<(string, Type)>();
		}
		if (!list.Contains((methodName, type)))
		{
			list.Add((methodName, type));
		}
	}

	// The event no longer calls the methods of the listener's class.
	public static void RemoveEvent(EUIEvent evt, object listener)
	{
		List<(string, Type)> list;
		if (EventSystem.s_PathClasses.TryGetValue(evt, out list))
		{
			list.RemoveAll(((string, Type) entry) => entry.Item2 == listener.GetType());
		}
	}

	// A switch's listener gets 1 when the switch turns on and 0 when it turns off.
	private static readonly Dictionary<(UISwitch, Action<int>), Action<bool>> s_SwitchRelays = new Dictionary<(UISwitch, Action<int>), Action<bool>>();

	public static void AddUIButtonClickListener(UISwitch uiSwitch, Action<int> listener)
	{
		EventSystem.RemoveUIButtonClickListener(uiSwitch, listener);
		Action<bool> relay = (bool on) => listener(on ? 1 : 0);
		EventSystem.s_SwitchRelays[(uiSwitch, listener)] = relay;
		uiSwitch.onToggle += relay;
	}

	public static void RemoveUIButtonClickListener(UISwitch uiSwitch, Action<int> listener)
	{
		Action<bool> relay;
		if (EventSystem.s_SwitchRelays.Remove((uiSwitch, listener), out relay))
		{
			uiSwitch.onToggle -= relay;
		}
	}

	// The handlers of the game's events: a handler registered is called at once, and again when its event is raised.
	private static readonly Dictionary<EEvent, List<Action>> s_Handlers = new Dictionary<EEvent, List<Action>>();

	public static void RegEventAndCall(EEvent evt, Action handler)
	{
		List<Action> list;
		if (!EventSystem.s_Handlers.TryGetValue(evt, out list))
		{
			list = EventSystem.s_Handlers[evt] = new List<Action>();
		}
		list.Add(handler);
		handler();
	}

	public static void UnregEventHandler(EEvent evt, Action handler)
	{
		List<Action> list;
		if (EventSystem.s_Handlers.TryGetValue(evt, out list))
		{
			list.Remove(handler);
		}
	}

	// The handlers of the game's events about an object of a factory: called at once with no object, and again
	// when the event is raised.
	private static readonly Dictionary<EEvent, List<Action<PlanetFactory, int>>> s_FactoryHandlers = new Dictionary<EEvent, List<Action<PlanetFactory, int>>>();

	public static void RegEventAndCall(EEvent evt, Action<PlanetFactory, int> handler)
	{
		List<Action<PlanetFactory, int>> list;
		if (!EventSystem.s_FactoryHandlers.TryGetValue(evt, out list))
		{
			list = EventSystem.s_FactoryHandlers[evt] = new List<Action<PlanetFactory, int>>();
		}
		list.Add(handler);
		handler(null, 0);
	}

	public static void UnregEventHandler(EEvent evt, Action<PlanetFactory, int> handler)
	{
		List<Action<PlanetFactory, int>> list;
		if (EventSystem.s_FactoryHandlers.TryGetValue(evt, out list))
		{
			list.Remove(handler);
		}
	}

	// A multiple-modes switch's listener gets the mode it turned to.
	public static void AddUIButtonClickListener(UIMultipleModesSwitch modesSwitch, Action<int> listener)
	{
		modesSwitch.onStateChange -= listener;
		modesSwitch.onStateChange += listener;
	}

	// A toggle's listener hears its value when a click changes it.
	public static void AddUIToggleClickListener(UIToggle toggle, Action<bool> listener)
	{
		toggle.toggle.onValueChanged.AddListener(new UnityAction<bool>(listener));
	}

	public static void AddUIChangeListener(Slider slider, Action<float> listener)
	{
		slider.onValueChanged.AddListener(new UnityAction<float>(listener));
	}

	public static void RemoveUIChangeListener(Slider slider, Action<float> listener)
	{
		slider.onValueChanged.RemoveListener(new UnityAction<float>(listener));
	}

	// The object's event trigger calls the listener on the pointer event, and stops calling it (or every listener
	// of the event) again.
	public static void AddEventTrigger(UnityEngine.GameObject go, UnityEngine.EventSystems.EventTriggerType type, Action<UnityEngine.EventSystems.BaseEventData> listener)
	{
		UnityEngine.EventSystems.EventTrigger trigger = go.GetComponent<UnityEngine.EventSystems.EventTrigger>() ?? go.AddComponent<UnityEngine.EventSystems.EventTrigger>();
		UnityEngine.EventSystems.EventTrigger.Entry entry = new UnityEngine.EventSystems.EventTrigger.Entry();
		entry.eventID = type;
		entry.callback.AddListener(new UnityAction<UnityEngine.EventSystems.BaseEventData>(listener));
		trigger.triggers.Add(entry);
	}

	public static void RemoveEventTrigger(UnityEngine.GameObject go, UnityEngine.EventSystems.EventTriggerType type)
	{
		UnityEngine.EventSystems.EventTrigger trigger = go.GetComponent<UnityEngine.EventSystems.EventTrigger>();
		if (trigger != null)
		{
			trigger.triggers.RemoveAll((UnityEngine.EventSystems.EventTrigger.Entry entry) => entry.eventID == type);
		}
	}

	public static void RemoveEventTrigger(UnityEngine.GameObject go, UnityEngine.EventSystems.EventTriggerType type, Action<UnityEngine.EventSystems.BaseEventData> listener)
	{
		UnityEngine.EventSystems.EventTrigger trigger = go.GetComponent<UnityEngine.EventSystems.EventTrigger>();
		if (trigger != null)
		{
			foreach (UnityEngine.EventSystems.EventTrigger.Entry entry in trigger.triggers)
			{
				if (entry.eventID == type)
				{
					entry.callback.RemoveListener(new UnityAction<UnityEngine.EventSystems.BaseEventData>(listener));
				}
			}
		}
	}
}
