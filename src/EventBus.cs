/*
 * Keeps a static map from event codes to lists of delegates. Subscribers add handlers under a
 * code, and each Publish overload calls, in subscription order, the handlers of that code whose
 * delegate type fits its arguments. Handlers of any other type under the same code are skipped
 * silently.
 */
using System;
using System.Collections.Generic;

public static class EventBus
{
	public static Dictionary<uint, List<Delegate>> fixedHandlers = new Dictionary<uint, List<Delegate>>();

	public static void SubscribeFixed(uint eventCode, Delegate handler)
	{
		if (handler == null)
		{
			return;
		}
		List<Delegate> list;
		if (!EventBus.fixedHandlers.TryGetValue(eventCode, out list))
		{
			list = new List<Delegate>();
			EventBus.fixedHandlers[eventCode] = list;
		}
		// The same handler is kept once, so subscribing it twice still runs it once per publish.
		if (!list.Contains(handler))
		{
			list.Add(handler);
		}
	}

	public static void Unsubscribe(uint eventCode, Delegate handler)
	{
		List<Delegate> list;
		if (handler != null && EventBus.fixedHandlers.TryGetValue(eventCode, out list))
		{
			// An emptied list stays in the map, which Handlers treats like an absent code.
			list.Remove(handler);
		}
	}

	public static void Publish(uint eventCode)
	{
		foreach (Delegate handler in EventBus.Handlers(eventCode))
		{
			Action action = handler as Action;
			if (action != null)
			{
				action();
			}
		}
	}

	public static void Publish<T>(uint eventCode, T arg)
	{
		foreach (Delegate handler in EventBus.Handlers(eventCode))
		{
			Action<T> action = handler as Action<T>;
			if (action != null)
			{
				action(arg);
			}
		}
	}

	public static void Publish<T1, T2>(uint eventCode, T1 arg1, T2 arg2)
	{
		foreach (Delegate handler in EventBus.Handlers(eventCode))
		{
			Action<T1, T2> action = handler as Action<T1, T2>;
			if (action != null)
			{
				action(arg1, arg2);
			}
		}
	}

	public static void Publish<T1, T2, T3>(uint eventCode, T1 arg1, T2 arg2, T3 arg3)
	{
		foreach (Delegate handler in EventBus.Handlers(eventCode))
		{
			Action<T1, T2, T3> action = handler as Action<T1, T2, T3>;
			if (action != null)
			{
				action(arg1, arg2, arg3);
			}
		}
	}

	private static Delegate[] Handlers(uint eventCode)
	{
		List<Delegate> list;
		if (EventBus.fixedHandlers.TryGetValue(eventCode, out list) && list.Count > 0)
		{
			// Publishing loops over this copy, so a handler may subscribe or unsubscribe
			// mid-publish; such changes apply from the next publish.
			return list.ToArray();
		}
		return Array.Empty<Delegate>();
	}
}
