using UnityEngine;

public static class LogHelper
{
	// An exception as an error message: its type, message and stack.
	public static void err(System.Exception exception, bool showStack)
	{
		LogHelper.err(exception.ToString(), showStack);
	}

	// An error message; with showStack the call stack goes with it.
	public static void err(string message, bool showStack)
	{
		if (showStack)
		{
			Debug.LogError(message + "\n" + System.Environment.StackTrace);
			return;
		}
		Debug.LogError(message);
	}
}
