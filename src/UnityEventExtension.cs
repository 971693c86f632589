using UnityEngine.Events;

public static class UnityEventExtension
{
	// The call becomes the event's only listener.
	public static void SetListener<T0>(this UnityEvent<T0> unityEvent, UnityAction<T0> call)
	{
		unityEvent.RemoveAllListeners();
		unityEvent.AddListener(call);
	}
}
