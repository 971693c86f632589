using UnityEngine;

/// <summary>
/// An asset holding the array of built-in keys.
/// </summary>
public class KeyConfig : ScriptableObject
{
	public BuiltinKey[] builtinKeys;
}
