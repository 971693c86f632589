using System.Collections.Generic;
using UnityEngine;

// The values the game provides to its effects by name: each is written with how long (seconds) it holds.
public static class VFEProviderPackage
{
	public class Entry
	{
		public object value;

		public float expireTime;
	}

	public static Dictionary<string, Entry> entries = new Dictionary<string, Entry>();

	public static void Write<T>(string key, T value, float lifeTime, bool overwrite)
	{
		Entry entry;
		if (VFEProviderPackage.entries.TryGetValue(key, out entry) && !overwrite && Time.time < entry.expireTime)
		{
			return;
		}
		if (entry == null)
		{
			entry = new Entry();
			VFEProviderPackage.entries[key] = entry;
		}
		entry.value = value;
		entry.expireTime = Time.time + lifeTime;
	}
}
