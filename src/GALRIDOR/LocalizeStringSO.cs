using System.Globalization;

namespace GALRIDOR
{
	// The language settings of the localised strings.
	public static class LocalizeStringSO
	{
		// The language id (LCID) of the system: 2052 Chinese, 1033 English, 1041 Japanese, 1042 Korean...
		public static int SystemLanguage = CultureInfo.CurrentUICulture.LCID == 127 ? 1033 : CultureInfo.CurrentUICulture.LCID;
	}
}
