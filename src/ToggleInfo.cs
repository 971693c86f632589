/*
 * A serializable record that holds only an integer id.
 */
using System;

[Serializable]
public class ToggleInfo
{
	public int id;
}
