using System.Collections.Generic;

public static class DictionaryExtension
{
	/// <summary>
	/// Sets the value of the key, adding the key when the dictionary lacks it.
	/// </summary>
	public static void AddOrInsert<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
	{
		dictionary[key] = value;
	}
}
