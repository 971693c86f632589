/*
 * Keeps Unity objects under string keys in one shared static dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public static class HybridizedExtension
{
	public static Dictionary<string, Object> registered = new Dictionary<string, Object>();

	public static void RegHybridized<T>(this T obj, string key) where T : Object
	{
		// The indexer replaces an earlier object under the same key instead of throwing.
		HybridizedExtension.registered[key] = obj;
	}
}
