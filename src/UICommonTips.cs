// Whether the camera roams freely (the map cameras then keep their own input).
public static class UICommonTips
{
	public static bool roamingMode;
}
