public static class UIManager
{
	public static void CloseWindow(ManualBehaviour window)
	{
		if (window != null && window.active)
		{
			window._Close();
		}
	}
}
