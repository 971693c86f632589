/*
 * A static event that hands a picked item proto to its subscribers.
 */
using System;

public static class UIItemPickerPage
{
	public static event Action<ItemProto> itemPickerReturn;
}
