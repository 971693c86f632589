/*
 * Turns a stored text key into the text of the current language. The build ships one language, whose
 * texts are the keys themselves, so a key translates to itself and a null key to an empty text.
 */
public static class Localization
{
	public static string Translate(string key)
	{
		if (key == null)
		{
			return "";
		}
		return key;
	}
}
