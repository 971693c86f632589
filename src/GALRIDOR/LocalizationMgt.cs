using System.Globalization;

namespace GALRIDOR
{
	public static class LocalizationMgt
	{
		// The language part of an update-log file name for a language id: "zh", "en", "ja", "ko"...
		public static string GetVersionLogFilename(int lcId)
		{
			switch (lcId)
			{
			case 2052:
				return "zh";
			case 1033:
				return "en";
			case 1041:
				return "ja";
			case 1042:
				return "ko";
			}
			try
			{
				return CultureInfo.GetCultureInfo(lcId).TwoLetterISOLanguageName;
			}
			catch (CultureNotFoundException)
			{
				return "en";
			}
		}
	}
}
