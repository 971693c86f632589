/*
 * Forwards the toggle's value changes to onToggleClick with the id from toggleInfo, unless
 * onToggleValueChangedCallbackLock is set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public class UITodoListToggle : UIToggle
{
	[NonSerialized] public ToggleInfo toggleInfo;
	
	public Action<int, bool> onToggleClick;
	
	[NonSerialized] public bool onToggleValueChangedCallbackLock;
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		// Clears any listeners added before Start, leaving OnValueChanged as the only one.
		toggle.onValueChanged.RemoveAllListeners();
		toggle.onValueChanged.AddListener(OnValueChanged);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnValueChanged(bool state)
	{
		// Set the lock while changing the value from code so onToggleClick is not called.
		if(onToggleValueChangedCallbackLock)
		{
			return;
		}
		onToggleClick(toggleInfo.id, state);
	}
}
