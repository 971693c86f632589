using System;
using UnityEngine;

public static class LogicUtil
{
	// The chart on an object, as the target of its buttons' event receivers.
	public static readonly Func<GameObject, MonoBehaviour> ResolveUIChart = (GameObject go) => go.GetComponent<UIChart>();
}
