using System;
using UnityEngine;

/// <summary>
/// Sprites the UI shares: the sorter icons (send, fetch).
/// </summary>
[Serializable]
public class UIResAssets
{
	public Sprite[] sorterIcon = new Sprite[2];
}
