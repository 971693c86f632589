/// <summary>
/// Shared tip state; Set replaces the text, mode and delay together and turns null text into an
/// empty string.
/// </summary>
public static class ObjectTip
{
	public static string text = string.Empty;

	public static int mode;

	public static float delay;

	public static void Set(string _text, int _mode, float _delay)
	{
		ObjectTip.text = _text ?? string.Empty;
		ObjectTip.mode = _mode;
		ObjectTip.delay = _delay;
	}
}
